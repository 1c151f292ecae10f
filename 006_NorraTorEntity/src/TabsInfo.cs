/*
 * Holds a tag attached to an account, plan or unit: the account ID, the tag ID, the level of the
 * object it marks, and the tag's name and colour. It also inherits the operation result fields of
 * OperateInfo. Each property is a plain get/set, so the strings start null and accId 0.
 */
namespace NorraTor.Entity
{
    public class TabsInfo : OperateInfo
    {

        private int accid;
        /// <summary>
        /// 账户ID
        /// </summary>
        public int accId
        {
            set
            {
                this.accid = value;
            }
            get
            {
                return this.accid;
            }
        }

        private string tabId;
        /// <summary>
        /// tabID
        /// </summary>
        public string TabId
        {
            set
            {
                this.tabId = value;
            }
            get
            {
                return this.tabId;
            }
        }

        //tabid类型，2为账户，3为计划，4为单元
        private string idType;

        
        /// <summary>
        /// tabId类型，2为账户，3为计划，4为单元
        /// </summary>
        public string IdType
        {
            // The level code is held as text, so the values compared are "2", "3" and "4" rather
            // than integers.
            set
            {
                this.idType = value;
            }
            get
            {
                return this.idType;
            }
        }

        //tabName
        private string tabName;
        /// <summary>
        /// 标签名称
        /// </summary>
        public string TabName
        {
            set
            {
                this.tabName = value;
            }
            get
            {
                return this.tabName;
            }
        }

        //tab颜色
        private string tabColor;
        /// <summary>
        /// 标签颜色
        /// </summary>
        public string TabColor
        {
            // Colour is free text, and no format is checked.
            set
            {
                this.tabColor = value;
            }
            get
            {
                return this.tabColor;
            }
        }
    }
}
