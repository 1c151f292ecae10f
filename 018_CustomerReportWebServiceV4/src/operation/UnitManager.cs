/*
 * Maps UnitOperator calls for units onto web-service responses holding the per-unit results, an
 * overall status and, on failure, one error entry. Each public method builds a fresh operator and
 * keeps nothing between calls. Units being added are first copied by builtMyUnit, while updated
 * and deleted units are passed as received. The resulting lists are reduced to a status by
 * getRetCode. The plan lookup reports SUCCESS unless the operator throws, and every exception is
 * logged and turned into FAIL with a method-specific error code instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Operation;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class UnitManager
    {
        /// <summary>
        /// Copies the units before the add, so only the constructor's twelve values reach
        /// UnitOperator.AddUnit. value holds the per-unit results, and status summarises them.
        /// </summary>
        public UnitOpResultListResponse AddUnit(List<Unit> unitList, int cid)
        {
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            try
            {
                FennoRix.Operation.UnitOperator unitOperator = new UnitOperator();
                //验证生成一个新的unitList,屏蔽掉其他字段
                unitList = builtMyUnit(unitList, cid);
                var result = unitOperator.AddUnit(unitList, cid);
                response.value = result;
                response.status = getRetCode(result);
            }
            catch (Exception ex)
            {
                // Reached when the copy step throws, for instance on a null element, or when the
                // operator throws. In that case value is left unassigned, and the response carries
                // FAIL and ADD_UNIT_FAIL.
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
        /// Passes each unit's ids, pause and status flags, MaxPrice, both negative-word values and
        /// timestamps to the twelve-argument Unit constructor, keeping input order. Null or empty
        /// input returns an empty list, so the operator always receives a non-null list.
        /// </summary>
        private List<Unit> builtMyUnit(List<Unit> unitList, int cid)
        {
            List<Unit> myUnitList = new List<Unit>();
            if (unitList != null && unitList.Count > 0)
            {
                foreach (Unit unit in unitList)
                {
                    Unit myUnit = new Unit(unit.Cid, unit.Accid, unit.Src1, unit.Des2, unit.SeId, unit.Pause, unit.Status, unit.MaxPrice, unit.NegativeWords, unit.ExactNegativeWords,unit.CreateTime, unit.UpdateTime);
                    myUnitList.Add(myUnit);
                }
            }
            return myUnitList;
        }

        /// <summary>
        /// Counts FAIL and SUCCESS codes and compares each count with the list size. For example,
        /// four results that are all SUCCESS give 4 equal to 4 and return SUCCESS. One SUCCESS and
        /// three FAIL match neither count and give PARTIAL_FAIL. A null or empty list returns FAIL
        /// before any counting. Codes other than FAIL and SUCCESS are counted by neither branch.
        /// </summary>
        private int getRetCode(List<UnitOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;
            int countFail = 0;
            int countSuccess = 0;
            foreach (UnitOpResult unitOpResult in orsList)
            {
              

                if (unitOpResult.code == UnitOpResult.STATUS.FAIL)
                {
                    countFail++;
                }
                else if (unitOpResult.code == UnitOpResult.STATUS.SUCCESS)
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
        /// Unlike AddUnit, hands the caller's objects to the operator as received, with all their
        /// fields. An exception yields UPDATE_UNIT_FAIL, and the cid is logged.
        /// </summary>
        public UnitOpResultListResponse UpdateUnit(List<Unit> unitList, int cid)
        {
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            try
            {
                FennoRix.Operation.UnitOperator unitOperator = new UnitOperator();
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
        /// Follows the same flow as UpdateUnit through the operator's DeleteUnit, reporting
        /// DELETE_UNIT_FAIL on an exception.
        /// </summary>
        public UnitOpResultListResponse DeleteUnit(List<Unit> unitList, int cid)
        {
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            try
            {
                FennoRix.Operation.UnitOperator unitOperator = new UnitOperator();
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
        /// Reports SUCCESS for any result the operator returns, including null or an empty list.
        /// Only an exception sets FAIL, together with GET_UNIT_BY_PLAN_ID_FAIL.
        /// </summary>
        public UnitListResponse GetUnitByPlanId(int cid, int accid, string src1)
        {
            UnitListResponse response = new UnitListResponse();
            try
            {
                FennoRix.Operation.UnitOperator unitOperator = new UnitOperator();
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
