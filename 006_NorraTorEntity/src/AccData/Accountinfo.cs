/*
 * Holds a report-side view of an ad account: media, account ID and name, budget type and amount,
 * balances, region, status, online and offline times, dynamic-insertion switches, level and user
 * ID. The field initialisers set all four dynamic switches to -1, and the constructor repeats -1
 * for several of them. A new object therefore reports each switch as a value outside its defined
 * codes until it is set. Other members start at 0 or null.
 */
using System;

namespace NorraTor.Entity.AccData
{
    //账户报表实体
    public class Accountinfo
    {

        public Accountinfo()
        {
            // These assignments run through the properties after the field initialisers have
            // already set -1, so they leave the same values in place.
            IsDynamicTitle = -1;
            IsDynamicCreative = -1;
            IsDynamicHotRedirect = -1;
            IsDynamicTitle = -1;
        }

        private int _mediaId;
        /// <summary>
        /// 媒体ID
        /// </summary>
        public int MediaId
        {
            set { _mediaId = value; }
            get { return _mediaId; }
        }

        private int _accountId;
        /// <summary>
        /// 账户ID
        /// </summary>
        public int Accid
        {
            set { _accountId = value; }
            get { return _accountId; }
        }

        private string _accountName;
        /// <summary>
        /// 账户姓名
        /// </summary>
        public string Accname
        {
            set { _accountName = value; }
            get { return _accountName; }
        }

        private int _budgetType;
        /// <summary>
        /// 预算类型
        /// </summary>
        public int BudgetType
        {
            set { _budgetType = value; }
            get { return _budgetType; }
        }

        private Double _budget;
        /// <summary>
        /// 预算
        /// </summary>
        public Double Budget
        {
            set { _budget = value; }
            get { return _budget; }
        }

        private Double _balance;
        /// <summary>
        /// 账户余额
        /// </summary>
        public Double Balance
        {
            set { _balance = value; }
            get { return _balance; }
        }

        /// <summary>
        /// Balance, PcBalance and MobileBalance are separate doubles. Nothing here keeps Balance
        /// equal to the sum of the other two.
        /// </summary>
        private Double _pcBalance;
        /// <summary>
        /// PC账户预算
        /// </summary>
        public Double PcBalance
        {
            set { _pcBalance = value; }
            get { return _pcBalance; }
        }

        private Double _mobileBalance;
        /// <summary>
        /// 移动账户余额
        /// </summary>
        public Double MobileBalance
        {
            set { _mobileBalance = value; }
            get { return _mobileBalance; }
        }

        private string _regionTarget;
        /// <summary>
        /// 地区
        /// </summary>
        public string RegionTarget
        {
            set { _regionTarget = value; }
            get { return _regionTarget; }
        }

        /// <summary>
        /// Holds status names as text, not a numeric code like TalneVan.Status, so checks on it
        /// compare strings.
        /// </summary>
        private string _userStat;
        /// <summary>
        /// 账户状态 STATUS_DELETED |STATUS_ACTIVE| STATUS_SUSPENDED
        /// </summary>
        public string UserStat
        {
            set { _userStat = value; }
            get { return _userStat; }
        }

        /// <summary>
        /// Offlinetime and Onlinetime are arrays that start null. Nothing here pairs entry i of one
        /// with entry i of the other or checks that their lengths match.
        /// </summary>
        private DateTime[] _offlinetime;
        public DateTime[] Offlinetime
        {
            set { _offlinetime = value; }
            get { return _offlinetime; }
        }

        private DateTime[] _onlinetime;
        public DateTime[] Onlinetime
        {
            set { _onlinetime = value; }
            get { return _onlinetime; }
        }

        /// <summary>
        /// The scales differ: this switch uses 0 and 1, while the other three use 1 and 2. So a
        /// value of 1 means on here but off for the others.
        /// </summary>
        private int isDynamicCreative = -1;
        /// <summary>
        /// 账户是否开启创意动态插词
        /// 0 ：关闭
		/// 1 ：开启
        /// </summary>
        public int IsDynamicCreative { get => isDynamicCreative; set => isDynamicCreative = value; }

        private int isDynamicTagSublink = -1;
        /// <summary>
        /// 账户是否开启标签推荐词
        /// 1：关闭
        /// 2：开启
        /// </summary>
        public int IsDynamicTagSublink { get => isDynamicTagSublink; set => isDynamicTagSublink = value; }

        private int isDynamicHotRedirect = -1;
        /// <summary>
        /// 账户是否开启热门浏览词
        /// 1：关闭
        /// 2：开启
        /// </summary>
        public int IsDynamicHotRedirect { get => isDynamicHotRedirect; set => isDynamicHotRedirect = value; }

        private int isDynamicTitle = -1;
        /// <summary>
        /// 账户是否开启标题动态插词
        /// 1：关闭
        /// 2：开启
        /// </summary>
        public int IsDynamicTitle { get => isDynamicTitle; set => isDynamicTitle = value; }

        /// <summary>
        /// The level codes are stored as text, so a check for the executive level compares against
        /// the string "10", not the number 10.
        /// </summary>
        private string _userLevel;
        /// <summary>
        /// 账户级别
        /// 0	超级管理员
        /// 1	管理员
        /// 10	执行人员
        /// </summary>
        public string UserLevel { get => _userLevel; set => _userLevel = value; }

        private string _userId;
        public string UserId { get => _userId; set => _userId = value; }
    }
}
