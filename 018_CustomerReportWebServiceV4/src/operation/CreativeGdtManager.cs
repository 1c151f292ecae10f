/*
 * Exposes creation, update and lookup of GDT creatives as service calls that catch operator
 * exceptions instead of propagating them. Batch add and update pass the list and cid to a fresh
 * operator, store the per-item results, and reduce them to one status with getRetCode. The
 * single-item add wraps its lone result in a list so the same reduction applies. On exception the
 * list methods return FAIL with one WebServiceError and log the cid, while GetCreativeBySeid
 * reports failure inside the returned result itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class CreativeGdtManager
    {
        public GdtCreativeOpResultListResponse AddCreative(List<GdtCreative> createList, int cid)
        {
            GdtCreativeOpResultListResponse response = new GdtCreativeOpResultListResponse();
            // getRetCode sits inside the try, so an exception while reducing the results also ends
            // as FAIL, with value already assigned.
            try
            {
                GdtCreativeOperator opInterface = new GdtCreativeOperator();
                var orList = opInterface.AddCreative(createList, cid); 
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_KEYWORD_FAIL;
                error.errmsg = "ADD_KEYWORD_FAIL";
                response.errors.Add(error);
                Global.log.Error("CreateGdtManager---AddCreate---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Adds one creative through the operator's single-item path. Wrapping the result in a
        /// one-element list lets getRetCode map OP_SUCCEED to SUCCESS, OP_FAIL to FAIL and any
        /// other code to PARTIAL_FAIL. A null result makes getRetCode throw on item.code, and the
        /// catch turns that into FAIL.
        /// </summary>
        public GdtCreativeOpResultListResponse AddCreativeSingle(GdtCreative creative, int cid)
        {
            GdtCreativeOpResultListResponse response = new GdtCreativeOpResultListResponse();
            try
            {
                GdtCreativeOperator opInterface = new GdtCreativeOperator();
                var orList = opInterface.addCreativeSpecific(cid, creative);
                response.value = new List<GdtCreativeOpResult> { orList };
                response.status = getRetCode(response.value);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_KEYWORD_FAIL;
                error.errmsg = "ADD_KEYWORD_FAIL";
                response.errors.Add(error);
                Global.log.Error("CreateGdtManager---AddCreate---使用cid=" + cid, e);
            }
            return response;
        }
        /// <summary>
        /// Same flow as AddCreative, using the operator's batch update and the update error code.
        /// </summary>
        public GdtCreativeOpResultListResponse UpdateCreative(List<GdtCreative> createList, int cid)
        {
            GdtCreativeOpResultListResponse response = new GdtCreativeOpResultListResponse();
            try
            {
                GdtCreativeOperator opInterface = new GdtCreativeOperator();
                var orList = opInterface.UpdateCreative(createList, cid);
                response.value = orList; 
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.UPDATE_KEYWORD_FAIL;
                error.errmsg = "UPDATE_KEYWORD_FAIL";
                response.errors.Add(error);
                Global.log.Error("CreativeGdtManager---UpdateCreative---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Builds a new Keyword for each input through the full constructor. A null or empty input
        /// gives an empty list.
        /// </summary>
        private List<Keyword> builtMyKeyword(List<Keyword> keywordList, int cid)
        {
            List<Keyword> myKeywordList = new List<Keyword>();
            if (keywordList != null && keywordList.Count > 0)
            {
                foreach (Keyword keyword in keywordList)
                {
                    Keyword myKeyword = new Keyword(keyword.Cid, keyword.Accid, keyword.Uid, keyword.SeId, keyword.Src1, keyword.Src2, keyword.Src3,
                        keyword.Des1, keyword.Des2, keyword.Des3, keyword.MatchType, keyword.Ukey, keyword.Url, keyword.TrackingUrl,
                        keyword.Price, keyword.MiniPrice, keyword.Pause, keyword.Status, keyword.Qs, keyword.Tag, keyword.CreateTime, keyword.UpdateTime); 
                    myKeywordList.Add(myKeyword);
                }
            }
            return myKeywordList;
        }

        /// <summary>
        /// Returns a bare GdtCreativeOpResult rather than a response wrapper, so success or failure
        /// travels in code and errorMsg. The code is set to OP_SUCCEED as soon as the lookup
        /// returns, without checking whether MyCreative came back null. operType is set on both
        /// paths, so every returned result names its operation.
        /// </summary>
        public GdtCreativeOpResult GetCreativeBySeid(int cid, int accid,  string seid)
        {
            GdtCreativeOpResult orList = new GdtCreativeOpResult();
            try
            {
                GdtCreativeOperator opInterface = new GdtCreativeOperator();
                orList.MyCreative = opInterface.GetCreativeBySeid(cid, accid, seid); 
                orList.code = FennoRix.Entity.OpResult.STATUS.OP_SUCCEED;
                orList.operType = FennoRix.Entity.OpResult.OPER_TYPE.TYPE_GET_CREATIVE_FROM_SEID;
            }
            catch (Exception e)
            {
                orList.code = FennoRix.Entity.OpResult.STATUS.OP_FAIL;
                orList.operType = FennoRix.Entity.OpResult.OPER_TYPE.TYPE_GET_CREATIVE_FROM_SEID;
                orList.errorMsg = e.Message;
                Global.log.Error("CreativeGdtManager---UpdateCreative---使用cid=" + cid, e);
            }
            return orList; 
        }
        /// <summary>
        /// Reduces the results to one status: null or empty is FAIL, every item OP_SUCCEED is
        /// SUCCESS, every item OP_FAIL is FAIL, otherwise PARTIAL_FAIL. Example: one OP_SUCCEED and
        /// one OP_FAIL give successCount 1 and failCount 1, which match neither total of 2, so the
        /// result is PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<GdtCreativeOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;
            int successCount = 0;
            int failCount = 0;
            foreach (var item in orsList)
            {
                if (item.code == FennoRix.Entity.OpResult.STATUS.OP_FAIL)
                {
                    failCount++;
                }
                else if (item.code == FennoRix.Entity.OpResult.STATUS.OP_SUCCEED)
                {
                    successCount++;
                }
            }
            if (successCount == orsList.Count)
            {
                return Constants.ResponseStatus.SUCCESS;
            }
            else if (failCount == orsList.Count)
            {
                return Constants.ResponseStatus.FAIL;
            }
            else
            {
                return Constants.ResponseStatus.PARTIAL_FAIL;
            }
        }
    }
}
