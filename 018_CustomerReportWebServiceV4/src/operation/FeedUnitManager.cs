/*
 * Wraps FeedUnitOperator calls for feed units in response objects that carry the operator's
 * result, a status code and, on failure, one error entry. Each public method creates its own
 * operator, so nothing is kept between calls. AddUnit first rebuilds every unit through
 * builtMyUnit, while UpdateUnit and DeleteUnit pass the caller's list unchanged. All three then
 * reduce the per-unit results to one status through getRetCode. Every exception is caught, logged
 * with the request ids and mapped to FAIL, so callers never see it raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Operation;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class FeedUnitManager
    {
        /// <summary>
        /// Returns the operator's per-unit results in value. A null or empty input becomes an empty
        /// list before it reaches the operator. A null element throws while the list is rebuilt and
        /// ends in the catch branch with ADD_UNIT_FAIL.
        /// </summary>
        public FeedUnitOpResultListResponse AddUnit(List<FeedUnit> unitList, int cid)
        {
            FeedUnitOpResultListResponse response = new FeedUnitOpResultListResponse();
            try
            {
                FennoRix.Operation.FeedUnitOperator unitOperator = new FeedUnitOperator();
                //验证生成一个新的unitList,屏蔽掉其他字段
                unitList = builtMyUnit(unitList, cid);
                var result = unitOperator.AddFeedUnit(unitList, cid);
                response.value = result;
                response.status = getRetCode(result);
            }
            catch (Exception ex)
            {
                // If the rebuild or the operator throws, value is never assigned. The status is
                // forced to FAIL, one error entry is appended, and the cid goes only to the log.
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_UNIT_FAIL;
                error.errmsg = "ADD_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---AddUnit---使用cid=" + cid, ex);
            }
            return response;
        }
        /// <summary>
        /// Creates new FeedUnit objects in input order from the twelve values passed to the
        /// constructor, so the operator sees only those values. A null or empty list returns an
        /// empty list rather than null.
        /// </summary>
        private List<FeedUnit> builtMyUnit(List<FeedUnit> unitList, int cid)
        {
            List<FeedUnit> myUnitList = new List<FeedUnit>();
            if (unitList != null && unitList.Count > 0)
            {
                foreach (FeedUnit unit in unitList)
                {
                    FeedUnit myUnit = new FeedUnit(unit.Cid, unit.Accid, unit.Src1, unit.Des2, unit.SeId, unit.Pause, unit.Status, unit.Bid, unit.Producttype, unit.Region, unit.CreateTime, unit.UpdateTime);
                    myUnitList.Add(myUnit);
                }
            }
            return myUnitList;
        }

        /// <summary>
        /// Returns SUCCESS only when every code is SUCCESS, and FAIL when every code is FAIL or the
        /// list is null or empty; any mix gives PARTIAL_FAIL. For example, with three results where
        /// two are SUCCESS and one is FAIL, countSuccess is 2 and countFail is 1; neither equals 3,
        /// so the result is PARTIAL_FAIL. A code that is neither value counts toward neither total,
        /// so a list made only of such codes also yields PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<FeedUnitOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;
            int countFail = 0;
            int countSuccess = 0;
            foreach (FeedUnitOpResult unitOpResult in orsList)
            {
              

                if (unitOpResult.code == FeedUnitOpResult.STATUS.FAIL)
                {
                    countFail++;
                }
                else if (unitOpResult.code == FeedUnitOpResult.STATUS.SUCCESS)
                {
                    countSuccess++;
                }
            }
            if (countSuccess == orsList.Count)
            {
                return Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                if (countFail == orsList.Count)
                {
                    //全部失败
                    return Constants.ResponseStatus.FAIL;
                }
                else
                {
                    //部分成功
                    return Constants.ResponseStatus.PARTIAL_FAIL;
                }
            }
        }
        
        /// <summary>
        /// Sends the caller's list straight to the operator without the rebuild done in AddUnit, so
        /// every field the caller set reaches it. The status is derived by getRetCode, as for adds.
        /// </summary>
        public FeedUnitOpResultListResponse UpdateUnit(List<FeedUnit> unitList, int cid)
        {
            FeedUnitOpResultListResponse response = new FeedUnitOpResultListResponse();
            try
            {
                FennoRix.Operation.FeedUnitOperator unitOperator = new FeedUnitOperator();
                var result = unitOperator.UpdateUnit(unitList, cid);
                response.value = result;
                response.status = getRetCode(result);
            }
            catch (Exception ex)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.UPDATE_UNIT_FAIL;
                error.errmsg = "UPDATE_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---UpdateUnit---使用cid=" + cid, ex);
            }
            return response;
        }
        /// <summary>
        /// Follows the UpdateUnit flow, calling DeleteUnit on the operator and reporting
        /// DELETE_UNIT_FAIL on an exception.
        /// </summary>
        public FeedUnitOpResultListResponse DeleteUnit(List<FeedUnit> unitList, int cid)
        {
            FeedUnitOpResultListResponse response = new FeedUnitOpResultListResponse();
            try
            {
                FennoRix.Operation.FeedUnitOperator unitOperator = new FeedUnitOperator();
                var result = unitOperator.DeleteUnit(unitList, cid);
                response.value = result;
                response.status = getRetCode(result);
            }
            catch (Exception ex)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DELETE_UNIT_FAIL;
                error.errmsg = "DELETE_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---DeleteUnit---使用cid=" + cid, ex);
            }
            return response;
        }

      
        /// <summary>
        /// The status depends only on whether the operator throws, so a null or empty result still
        /// reports SUCCESS; getRetCode is not used here. On an exception, the log line records cid,
        /// accid and src1 together.
        /// </summary>
        public FeedUnitListResponse GetUnitByPlanId(int cid, int accid, string src1)
        {
            FeedUnitListResponse response = new FeedUnitListResponse();
            try
            {
                FennoRix.Operation.FeedUnitOperator unitOperator = new FeedUnitOperator();
                var result = unitOperator.GetUnitByPlanId(cid, accid, src1);
                response.value = result;
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_UNIT_BY_PLAN_ID_FAIL;
                error.errmsg = "GET_UNIT_BY_PLAN_ID_FAIL";
                response.errors.Add(error);
                Global.log.Error(string.Format("UnitManager---GetUnitByPlanId---使用cid={0},accid={1},src1={2}", cid, accid, src1), ex);
            }
            return response;
        }

    }

  
}
