/*
 * Wraps the external feed-creative operator for add and update calls. Each call turns the
 * operator's per-item results into a response whose status summarizes them. Any exception becomes
 * a FAIL response with one error entry and a log line. Both public methods create a new operator
 * per call, so no state is shared between calls, and both leave the status rule to getRetCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class CreativeFeedManager
    {
        public FeedCreativeOpResultListResponse AddCreative(List<FeedCreative> createList, int cid)
        {
            FeedCreativeOpResultListResponse resp = new FeedCreativeOpResultListResponse();
            // If the operator throws, value keeps whatever the response constructor gave it. In
            // every case the catch overwrites status with FAIL.
            try
            {
                FennoRix.Operation.FeedCreativeOperator creativeOperator = new FennoRix.Operation.FeedCreativeOperator();
                List<FeedCreativeOpResult> orsList = creativeOperator.AddCreative(createList, cid);
                resp.value = orsList;
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.ADD_KEYWORD_FAIL;
                err.errmsg = "ADD_KEYWORD_FAIL";
                resp.errors.Add(err);
                Global.log.Error("CreateFeedManager---AddCreate---使用cid=" + cid, ex);
            }
            return resp;
        }

        /// <summary>
        /// Follows the same flow as AddCreative, but calls UpdateCreative and reports the update
        /// error code when something throws.
        /// </summary>
        public FeedCreativeOpResultListResponse UpdateCreative(List<FeedCreative> createList, int cid)
        {
            FeedCreativeOpResultListResponse resp = new FeedCreativeOpResultListResponse();
            try
            {
                FennoRix.Operation.FeedCreativeOperator creativeOperator = new FennoRix.Operation.FeedCreativeOperator();
                List<FeedCreativeOpResult> orsList = creativeOperator.UpdateCreative(createList, cid);
                resp.value = orsList;
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.UPDATE_KEYWORD_FAIL;
                err.errmsg = "UPDATE_KEYWORD_FAIL";
                resp.errors.Add(err);
                Global.log.Error("CreativeFeedManager---UpdateCreative---使用cid=" + cid, ex);
            }
            return resp;
        }
        /// <summary>
        /// Counts CID_ERROR results as failures and SUCCEED results as successes; any other code
        /// counts as neither. Each entry is cast to OpResult by the foreach. SUCCESS needs every
        /// entry to be SUCCEED, and FAIL needs every entry to be CID_ERROR; anything else is
        /// PARTIAL_FAIL. A null or empty list gives FAIL. Example: for 3 results with 2 SUCCEED and
        /// 1 other code, successCount is 2 and failCount is 0, so PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<FeedCreativeOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
            {
                return Constants.ResponseStatus.FAIL;
            }
            int successCount = 0;
            int failCount = 0;
            foreach (OpResult item in orsList)
            {
                if (item.code == OpResult.STATUS.CID_ERROR)
                {
                    failCount++;
                }
                else if (item.code == OpResult.STATUS.SUCCEED)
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
