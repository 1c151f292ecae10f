/*
 * Stateless input checks that each build a new result of the matching OpResult subtype, tagged
 * OPER_TYPE.VALIDATE, and return it. An integer passes when it is above zero, and a string passes
 * when it is not null and not only whitespace. When several fields are checked, they go in a fixed
 * order and the first one that fails names the validateTYPE. A failure sets code to FAIL, a
 * failType and the errorMsg that OpResult.GetErrorMsgByValidateCode gives for that type; a success
 * sets only code to SUCCESS. The methods share no state and can be called in any order.
 */
using System;
using FennoRix.Entity;
using FennoRix.Util;


namespace FennoRix.Util
{
    public class AdvancedOperator
    {
        #region IDEADEL1
        /// <summary>
        /// cid is checked before accid, so (0, -1) fails with INVALIDCID, (3, -1) fails with
        /// INVALIDACCID and (3, 5) succeeds; zero counts as invalid.
        /// </summary>
        public PlanOpResult validateAccount(int cid, int accid)
        {
            FennoRix.Entity.PlanOpResult result = new FennoRix.Entity.PlanOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (cid <= 0)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDCID;
                // The message lookup reads result.validateTYPE, so that field has to be set on the
                // line before it.
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;

            }
            if (accid <= 0)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDACCID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }

        /// <summary>
        /// Same rules and check order as validateAccount, returned as a FeedPlanOpResult.
        /// </summary>
        public FeedPlanOpResult validateAccount2(int cid, int accid)
        {
            FennoRix.Entity.FeedPlanOpResult result = new FennoRix.Entity.FeedPlanOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (cid <= 0)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDCID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;

            }
            if (accid <= 0)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDACCID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }

        /// <summary>
        /// Fails with INVALIDDES1 when des1 is null, empty or whitespace only, such as "  ".
        /// </summary>
        public PlanOpResult validatePlan(string des1)
        {
            FennoRix.Entity.PlanOpResult result = new FennoRix.Entity.PlanOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            // The null-or-empty test short-circuits, so Trim never runs on a null des1; the Trim
            // test then rejects strings made only of whitespace.
            if (string.IsNullOrEmpty(des1) || string.IsNullOrEmpty(des1.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES1;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Applies the des1 rule of validatePlan and returns a FeedPlanOpResult.
        /// </summary>
        public FeedPlanOpResult validateFeedPlan(string des1)
        {
            FennoRix.Entity.FeedPlanOpResult result = new FennoRix.Entity.FeedPlanOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(des1) || string.IsNullOrEmpty(des1.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES1;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// A blank des2 fails with INVALIDDES2; the result is a UnitOpResult.
        /// </summary>
        public UnitOpResult validateUnit(string des2)
        {
            FennoRix.Entity.UnitOpResult result = new FennoRix.Entity.UnitOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(des2) || string.IsNullOrEmpty(des2.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES2;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Same des2 rule as validateUnit, returned as a FeedUnitOpResult.
        /// </summary>
        public FeedUnitOpResult validateFeedUnit(string des2)
        {
            FennoRix.Entity.FeedUnitOpResult result = new FennoRix.Entity.FeedUnitOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(des2) || string.IsNullOrEmpty(des2.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES2;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// This method and the next two apply one rule, where a blank Src2 fails with INVALIDSRC2;
        /// they differ only in result type, FeedCreativeOpResult here, then KeywordOpResult and
        /// IdeaOpResult.
        /// </summary>
        public FeedCreativeOpResult validateUnitSrc2Creative(string Src2)
        {
            FennoRix.Entity.FeedCreativeOpResult result = new FennoRix.Entity.FeedCreativeOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(Src2) || string.IsNullOrEmpty(Src2.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDSRC2;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        public KeywordOpResult validateUnitSrc2Keyword(string Src2)
        {
            FennoRix.Entity.KeywordOpResult result = new FennoRix.Entity.KeywordOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(Src2) || string.IsNullOrEmpty(Src2.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDSRC2;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Returns an IdeaOpResult; the Src2 test and codes match the two methods above.
        /// </summary>
        public IdeaOpResult validateUnitSrc2Idea(string Src2)
        {
            FennoRix.Entity.IdeaOpResult result = new FennoRix.Entity.IdeaOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(Src2) || string.IsNullOrEmpty(Src2.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDSRC2;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Needs both des3 and seid. des3 is checked first, so when both are blank the result names
        /// INVALIDDES3, and INVALIDIDEASEID appears only when des3 is present and seid is blank.
        /// </summary>
        public IdeaOpResult validateIdea(string des3, string seid)
        {
            FennoRix.Entity.IdeaOpResult result = new FennoRix.Entity.IdeaOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullTextHead = string.IsNullOrEmpty(seid) || string.IsNullOrEmpty(seid.Trim());
            bool isNullKeyword = string.IsNullOrEmpty(des3) || string.IsNullOrEmpty(des3.Trim());
            // The success case returns first, so the branches below only have to decide which
            // field is missing.
            if (!isNullKeyword && !isNullTextHead)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                return result;
            }
            if (isNullKeyword)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES3;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            // Reached only when des3 is present, so seid must be the blank one.
            result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
            result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
            result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDIDEASEID;
            result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
            return result;
        }
        /// <summary>
        /// Only des3 is required; ("  ") fails with INVALIDDES3 and ("a") succeeds.
        /// </summary>
        public KeywordOpResult validateKeyword(string des3)
        {
            FennoRix.Entity.KeywordOpResult result = new FennoRix.Entity.KeywordOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullKeyword = string.IsNullOrEmpty(des3) || string.IsNullOrEmpty(des3.Trim());
            if (!isNullKeyword)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                return result;
            }
            result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
            result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
            result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES3;
            result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
            return result;
        }
        /// <summary>
        /// Unlike the other checks, a blank des3 here sets failType to IDEANOEXIST instead of
        /// VALIDATE, though validateTYPE is still INVALIDDES3.
        /// </summary>
        public IdeaOpResult validateIdeaDes3(string des3)
        {
            FennoRix.Entity.IdeaOpResult result = new FennoRix.Entity.IdeaOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullKeyword = string.IsNullOrEmpty(des3) || string.IsNullOrEmpty(des3.Trim());
            if (isNullKeyword)
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.IDEANOEXIST;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES3;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
            }
            else
            {
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            }
            // Both branches fall through to this one return instead of returning early.
            return result;
        }
        /// <summary>
        /// Success needs only a non-blank seid; a blank seid fails with INVALIDIDEASEID whatever
        /// des3 holds.
        /// </summary>
        public IdeaOpResult validateIdeaSeid(string des3, string seid)
        {
            FennoRix.Entity.IdeaOpResult result = new FennoRix.Entity.IdeaOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullTextHead = string.IsNullOrEmpty(seid) || string.IsNullOrEmpty(seid.Trim());
            bool isNullKeyword = string.IsNullOrEmpty(des3) || string.IsNullOrEmpty(des3.Trim());
            if (isNullTextHead) //seid为空
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDIDEASEID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;

            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// The rules depend on isUpdate: an update needs both des3 and seid, while an add needs
        /// only seid.
        /// </summary>
        public KeywordOpResult validateKeywordSeid(string des3, string seid, bool isUpdate)
        {
            FennoRix.Entity.KeywordOpResult result = new FennoRix.Entity.KeywordOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullTextHead = string.IsNullOrEmpty(seid) || string.IsNullOrEmpty(seid.Trim());
            bool isNullKeyword = string.IsNullOrEmpty(des3) || string.IsNullOrEmpty(des3.Trim());
            if (isUpdate)
            {
                // On update des3 is tested before seid, so ("  ", "k1") fails with INVALIDDES3 and
                // ("a", "") fails with INVALIDKEYWORDSEID.
                if (!isNullKeyword && !isNullTextHead)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                    return result;
                }
                if (isNullKeyword)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES3;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;
                }
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDKEYWORDSEID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            else //‘add’时验证
            {
                // On add des3 may be blank, so (null, "7") succeeds, while a blank seid fails with
                // INVALIDKEYWORDSEID.
                if (isNullTextHead) //seid为空
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDKEYWORDSEID;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;

                }
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                return result;

            }
        }
        /// <summary>
        /// A blank src1 fails with INVALIDSRC1; the result type is UnitOpResult.
        /// </summary>
        public UnitOpResult validatePlanSrc1(string src1)
        {
            FennoRix.Entity.UnitOpResult result = new FennoRix.Entity.UnitOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(src1) || string.IsNullOrEmpty(src1.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDSRC1;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;

            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Same src1 rule as validatePlanSrc1, returned as a FeedUnitOpResult.
        /// </summary>
        public FeedUnitOpResult validateFeedPlanSrc1(string src1)
        {
            FennoRix.Entity.FeedUnitOpResult result = new FennoRix.Entity.FeedUnitOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            if (string.IsNullOrEmpty(src1) || string.IsNullOrEmpty(src1.Trim()))
            {
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDSRC1;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;

            }
            result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
            return result;
        }
        /// <summary>
        /// Same two-path scheme as validateKeywordSeid, with des1 in place of des3 and a
        /// PlanOpResult.
        /// </summary>
        public PlanOpResult validatePlanSeid(string des1, string seid, bool isUpdate)
        {
            FennoRix.Entity.PlanOpResult result = new FennoRix.Entity.PlanOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullTextHead = string.IsNullOrEmpty(seid) || string.IsNullOrEmpty(seid.Trim());
            bool isNullPlan = string.IsNullOrEmpty(des1) || string.IsNullOrEmpty(des1.Trim());
            if (isUpdate)
            {
                // On update a blank des1 gives INVALIDDES1 before seid is looked at; a blank seid
                // then gives INVALIDPLANSEID.
                if (!isNullPlan && !isNullTextHead)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                    return result;
                }
                if (isNullPlan)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES1;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;
                }
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDPLANSEID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            else
            {
                // On add only seid matters, and des1 may be blank.
                if (isNullTextHead) //seid为空
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDPLANSEID;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;

                }
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                return result;
            }
        }
        /// <summary>
        /// Same scheme for des2 and seid, returning a UnitOpResult.
        /// </summary>
        public UnitOpResult validateUnitSeid(string des2, string seid, bool isUpdate)
        {
            FennoRix.Entity.UnitOpResult result = new FennoRix.Entity.UnitOpResult(FennoRix.Entity.OpResult.OPER_TYPE.VALIDATE);
            bool isNullTextHead = string.IsNullOrEmpty(seid) || string.IsNullOrEmpty(seid.Trim());
            bool isNullKeyword = string.IsNullOrEmpty(des2) || string.IsNullOrEmpty(des2.Trim());
            if (isUpdate)
            {
                // On update INVALIDDES2 takes precedence over INVALIDUNITSEID when both fields are
                // blank.
                if (!isNullKeyword && !isNullTextHead)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                    return result;
                }
                if (isNullKeyword)
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDDES2;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;
                }
                result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDUNITSEID;
                result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                return result;
            }
            else
            {
                // On add a blank seid alone fails with INVALIDUNITSEID, and des2 is not required.
                if (isNullTextHead) //seid为空
                {
                    result.code = FennoRix.Entity.OpResult.STATUS.FAIL;
                    result.failType = FennoRix.Entity.OpResult.FAIL_TYPE.VALIDATE;
                    result.validateTYPE = FennoRix.Entity.OpResult.VALIDATE_TYPE.INVALIDUNITSEID;
                    result.errorMsg = FennoRix.Entity.OpResult.GetErrorMsgByValidateCode(result.validateTYPE);
                    return result;

                }
                result.code = FennoRix.Entity.OpResult.STATUS.SUCCESS;
                return result;
            }
        }

        #endregion
    }
}
