using System.Linq;
using AdApiServer.Tests;
using SEAPICommons.API.qihoo;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace SEAPICommons.Tests
{
    /// <summary>What the services send, read back and find again, per engine, against stubs/AdApiServer.</summary>
    [Collection("AdApi")]
    public class EngineDataTests
    {
        private static SEAuthHeader Header(int se)
        {
            switch (se)
            {
                case 1: return AdApiFixture.Header(1, "baidu-user", "baidu-pass", "baidu-token");
                case 10: return new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass" };
                default: return new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = "shenma-token" };
            }
        }

        private static long AddPlan(CLService cls, string name)
        {
            OperResult r = cls.AddPlan(new[] { new SEPlan { PlanName = name, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } });
            return r.Obj is SEPlan[] ? ((SEPlan[])r.Obj)[0].PlanId : r.Ivalue;
        }

        [Fact]
        public void QihooAddKeywordReplyKeepsA64BitExistingId()
        {
            QihooAddKeywordResult r = new QihooKeywordService(Header(10))
                .ConvertJsonToObj<QihooAddKeywordResult>("{\"errno\":0,\"keywordIdList\":[4294967298],\"failures\":[{\"code\":\"40201\",\"existId\":4294967298,\"message\":\"exists\"}]}");
            Assert.Equal(4294967298L, r.failures.Single().existId);
        }
    }
}
