/*
 * Carries one advertising account's balances, budgets, cost, targeting and status as public
 * auto-properties with no logic; BodyAccount in BaiduV4JsonAccount.cs holds an array of it. Many
 * value-type members are paired with a bool named after them plus Specified. XmlSerializer reads
 * such a flag to decide whether to write its member, so under that serializer a value set without
 * its flag is left out.
 */
using BaiduAPIV3.AccountServiceV3;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class AccountInfoTypeV4
    {
        public AccountInfoTypeV4()
        {
        }

        /// <summary>
        /// balance, pcBalance and mobileBalance are three independent doubles, and nothing here
        /// derives one from the others.
        /// </summary>
        public double balance{ get; set; }


        public bool balanceSpecified{ get; set; }


        public double pcBalance{ get; set; }


        public bool pcBalanceSpecified{ get; set; }


        public double mobileBalance{ get; set; }


        public bool mobileBalanceSpecified{ get; set; }


        public double budget{ get; set; }


        public OfflineTimeType[] budgetOfflineTime{ get; set; }


        public bool budgetSpecified{ get; set; }


        public int budgetType{ get; set; }


        public bool budgetTypeSpecified{ get; set; }


        public double cost{ get; set; }


        public bool costSpecified{ get; set; }


        public string dynamicCreativeParam{ get; set; }


        public string[] excludeIp{ get; set; }


        public bool isDynamicCreative{ get; set; }


        public bool isDynamicCreativeSpecified{ get; set; }


        public string[] openDomains{ get; set; }

        public OptType opt{ get; set; }

        public double payment{ get; set; }

        public bool paymentSpecified{ get; set; }

        public string regDomain{ get; set; }

        public int[] regionTarget{ get; set; }

        public long userid{ get; set; }

        public bool useridSpecified{ get; set; }

        public int userStat{ get; set; }

        public bool userStatSpecified{ get; set; }

        ///周预算
        public double[] weeklyBudget{ get; set; }

        /// <summary>
        /// These three flags are strings, not bools like isDynamicCreative, and none has a
        /// Specified partner.
        /// </summary>
        public string isDynamicTagSublink{ get; set; }

        public string isDynamicTitle{ get; set; }

        public string isDynamicHotRedirect { get; set; }

        public int userLevel { get; set; }
    }
}
