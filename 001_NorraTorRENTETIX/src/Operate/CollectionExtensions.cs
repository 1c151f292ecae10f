using System.Linq;
using SEAPICommons.common;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// Look-ups that the Operate classes call on 022's request collections (SEPlanCollection,
    /// SEUnitCollection), which declare none: a plan is known by its name, a unit by its plan's
    /// name and its own name, within one media account's queue.
    /// </summary>
    internal static class CollectionExtensions
    {
        public static bool Contains(this SEPlanCollection plans, string planName, int mediaId)
        {
            return plans.Any(p => p.PlanName == planName);
        }

        public static bool Contains(this SEUnitCollection units, string planName, string unitName, int mediaId)
        {
            return FindUnitByPlanNameAndUnitName(units, planName, unitName) != null;
        }

        public static SEUnit FindUnitByPlanNameAndUnitName(this SEUnitCollection units, string planName, string unitName)
        {
            return units.FirstOrDefault(u => u.PlanName == planName && u.UnitName == unitName);
        }
    }
}
