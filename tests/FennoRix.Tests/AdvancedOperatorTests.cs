/*
 * Checks input validation of the operators: a Feed unit with a blank plan id, and the
 * AdvancedOperator rules for customer and account ids and for plan, keyword and idea seids. Each
 * check answers an OpResult whose failure or validate type names the rejected field.
 */
using System;
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using Xunit;

namespace FennoRix.Tests
{
    public class AdvancedOperatorTests
    {
        [Fact]
        public void FeedUnitWithoutPlanIdIsRejectedBeforeTheDatabase()
        {
            int cid = Db.NewCid();
            // src1 is a single space, and no account row is added for this customer.
            FeedUnit unit = new FeedUnit(cid, 7, " ", "U", "f" + cid, 0, 1, 1f, 1, "", DateTime.Now, DateTime.Now);

            List<FeedUnitOpResult> r = new FeedUnitOperator().AddFeedUnit(new List<FeedUnit> { unit }, cid);

            Assert.Equal(OpResult.FAIL_TYPE.VALIDATE, r[0].failType);
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDSRC1, r[0].validateTYPE);
        }

        [Fact]
        public void ValidationRules()
        {
            AdvancedOperator v = new AdvancedOperator();
            // A zero customer id and a zero account id are each rejected with their own validate
            // type.
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDCID, v.validateAccount(0, 5).validateTYPE);
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDACCID, v.validateAccount(3, 0).validateTYPE);
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDPLANSEID, v.validatePlanSeid("P", " ", false).validateTYPE);
            // With the flag true, an empty first argument fails as INVALIDDES3; with false, the
            // same input passes.
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDDES3, v.validateKeywordSeid("", "k1", true).validateTYPE);
            Assert.Equal(OpResult.STATUS.SUCCESS, v.validateKeywordSeid("", "k1", false).code);
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDIDEASEID, v.validateIdea("text", null).validateTYPE);
            Assert.Equal(OpResult.FAIL_TYPE.IDEANOEXIST, v.validateIdeaDes3(" ").failType);
        }
    }
}
