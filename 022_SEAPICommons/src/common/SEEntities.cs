// The engine-neutral objects of SEAPICommons.common (account, plan, unit, keyword, creative). Each
// of SEPlan, SEKeyword, SECreative and SEAccountInfo is the most derived class of its chain
// ...BaiduV2 <- ...BaiduV3 (common/Entity/baiduV3) <- SE..., so that the objects the services make
// can be cast to the Baidu V2/V3 types, as the callers do; the members live in the V2 root (see
// MoreTypes.cs) unless the V3 class declares them. Written from the callers; every optional value carries a ...Specified flag that says whether it is sent.
using System;
using System.Collections.Generic;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    public partial class SEPlan : SEAPICommons.common.Entity.baiduV3.SEPlanBaiduV3
    {
    }

    public partial class SEPlanBaiduV2
    {
    }

    public partial class SEUnit
    {
    }

    public partial class SEKeyword : SEAPICommons.common.Entity.baiduV3.SEKeywordBaiduV3
    {
    }

    public partial class SEKeywordBaiduV2
    {
    }

    public partial class SECreative : SEAPICommons.common.Entity.baiduV3.SECreativeBaiduV3
    {
    }

    public partial class SECreativeBaiduV2
    {
    }

    public partial class SEAccountInfo : SEAPICommons.common.Entity.baiduV3.SEAccountInfoBaiduV3
    {
    }

    public partial class SEAccountInfoBaiduV2
    {
    
    }
}
