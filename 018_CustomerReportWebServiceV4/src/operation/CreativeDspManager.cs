/*
 * Wraps batch add and update of DSP creatives in service responses. Each public method creates a
 * fresh operator, passes the list and cid through, stores the per-item results in the response,
 * and derives one overall status from them with getRetCode. An exception from the operator or from
 * the status step is caught and turned into a FAIL status with one WebServiceError, then logged
 * with the cid. Callers therefore get a response object back rather than an exception.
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
    public class CreativeDspManager
    {
        public DspCreativeOpResultListResponse AddCreative(List<DspCreative> createList, int cid)
        {
            DspCreativeOpResultListResponse response = new DspCreativeOpResultListResponse();
            // getRetCode runs inside the try. If it throws, for example on a null entry in the
            // results, value stays assigned while status is overwritten with FAIL.
            try
            {
                DspCreativeOperator opInterface = new DspCreativeOperator();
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
                Global.log.Error("CreateDspManager---AddCreate---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Follows the same flow as AddCreative, but calls the operator's update and reports the
        /// update error code when an exception occurs.
        /// </summary>
        public DspCreativeOpResultListResponse UpdateCreative(List<DspCreative> createList, int cid)
        {
            DspCreativeOpResultListResponse response = new DspCreativeOpResultListResponse();
            try
            {
                DspCreativeOperator opInterface = new DspCreativeOperator();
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
                Global.log.Error("CreativeDspManager---UpdateCreative---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Builds a new Keyword for each input through the full constructor and collects them in a
        /// new list. A null or empty input yields an empty list, not null.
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
        /// Collapses the per-item results into one status. A null or empty list is FAIL, all
        /// OP_SUCCEED is SUCCESS, all OP_FAIL is FAIL, and anything else is PARTIAL_FAIL. Codes
        /// other than those two count in neither tally: success, success and some other code give 2
        /// of 3 successes, so the result is PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<DspCreativeOpResult> orsList)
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
