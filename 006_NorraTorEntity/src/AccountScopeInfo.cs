/*
 * Describes the scope of one account that an operation applies to: data source, account ID and
 * name, an optional campaign list, and local-account and deeplink flags. CampaignIds carries the
 * choice between the whole account and selected campaigns.
 */
using System.Collections.Generic;

namespace NorraTor.Entity
{
    //账户范围返回的类，根据账户编号获得账户编号的实体
   public class AccountScopeInfo
    {
       public AccountScopeInfo() { }

       //搜索引擎ID
       private int se;
       /// <summary>
       /// 账户数据来源，1为百度，2为Google，3为搜狗，4为淘宝直通车，5为腾讯
       /// </summary>
       public int Se
       {
           // Se uses the same numbers as MediaId for the five sources listed, from 1 for Baidu to
           // 5 for Tencent.
           get { return se; }
           set { se = value; }
       }

       //账户ID
        private int accid;
       /// <summary>
       /// 账户ID
       /// </summary>
        public int AccountId
        {
          set{this.accid=value;}
          get { return this.accid; }
        }


       //账户名称
        private string accname;
       /// <summary>
       ///账户名称
       /// </summary>
        public string AccountName
        {
          set { this.accname = value; }
          get { return this.accname; }
        }

        //计划ID：null为整个账户，非空为计划ID列表
        List<long> campaignids;
        /// <summary>
        /// 计划ID：null为整个账户，非空为计划ID列表
        /// </summary>
        public List<long> CampaignIds
        {
            // Starts null, which the note gives as the whole-account case. An empty list is not
            // null, so code that tests only for null treats it as a list of zero campaigns.
            get { return campaignids; }
            set { campaignids = value; }
        }

        //是否为本地账户
        private bool isLocalAccount;
        /// <summary>
        /// 账户类型
        /// </summary>
        public bool IsLocalAccount
        {
            get { return isLocalAccount; }
            set { isLocalAccount = value; }
        }

        /// <summary>
        /// Starts false when not set.
        /// </summary>
        private bool isDeepLink;
        /// <summary>
        /// 是否开启了Deeplink
        /// </summary>
        public bool IsDeepLink
        {
            get { return isDeepLink; }
            set { isDeepLink = value; }
        }
    }
}
