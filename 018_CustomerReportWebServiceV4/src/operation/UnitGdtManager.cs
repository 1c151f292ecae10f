/*
 * Provides add, update, delete and lookup of GDT units as service responses, following the same
 * flow as PlanGdtManager. Add first passes each unit through builtMyUnit, which resets id to -1
 * and generates src2 from the cid and the unit's des2 while copying src1 as given. Update and
 * delete send the caller's list unchanged. Write calls reduce the operator's per-item results to
 * one status with getRetCode, lookups report SUCCESS whenever the operator returns, and each
 * public method turns an exception into FAIL with one WebServiceError and a log entry.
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
    public class UnitGdtManager
    {
        public GdtUnitOpResultListResponse AddUnit(List<GdtUnit> unitList, int cid)
        {
            GdtUnitOpResultListResponse response = new GdtUnitOpResultListResponse();
            try
            {
                GdtUnitOperator opInterface = new GdtUnitOperator();
                // The operator receives only the rebuilt units. A null or empty unitList reaches
                // it as an empty list.
                unitList = builtMyUnit(unitList, cid);
                var orList = opInterface.AddGdtUnit(unitList, cid); 
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_UNIT_FAIL;
                error.errmsg = "ADD_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---AddUnit---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Builds a new GdtUnit for each input with id -1 and copies targeting, bidding, budget,
        /// status and timestamp fields one by one. Any field not assigned here keeps what a new
        /// GdtUnit holds, so a field added to GdtUnit must also be copied here to survive AddUnit.
        /// src2 is generated from the method's cid argument, not from unit.cid.
        /// </summary>
        private List<GdtUnit> builtMyUnit(List<GdtUnit> unitList, int cid)
        {
            List<GdtUnit> myUnitList = new List<GdtUnit>();
            if (unitList != null && unitList.Count > 0)
            {
                foreach (GdtUnit unit in unitList)
                {
                    GdtUnit tmpUnit = new GdtUnit();
                    tmpUnit.id = -1;
                    tmpUnit.cid = unit.cid;
                    tmpUnit.accid = unit.accid;
                    tmpUnit.seid = unit.seid;
                    tmpUnit.src1 = unit.src1;
                    tmpUnit.src2 = Utility.GenSrc(cid, unit.des2);
                    tmpUnit.des2 = unit.des2;
                    tmpUnit.product_refs_id = unit.product_refs_id;
                    tmpUnit.product_type = unit.product_type;
                    tmpUnit.site_set = unit.site_set;
                    tmpUnit.targeting = unit.targeting;
                    tmpUnit.optimization_goal = unit.optimization_goal;
                    tmpUnit.billing_event = unit.billing_event;
                    tmpUnit.bid_amount = unit.bid_amount;
                    tmpUnit.daily_budget = unit.daily_budget;
                    tmpUnit.status = unit.status;
                    tmpUnit.pause = unit.pause;
                    tmpUnit.createtime = unit.createtime;
                    tmpUnit.updatetime = unit.updatetime; 
                    tmpUnit.targeting_id = unit.targeting_id;
                    myUnitList.Add(tmpUnit);
                }
            }
            return myUnitList;
        }

        /// <summary>
        /// Null or empty results mean FAIL, all OP_SUCCEED means SUCCESS, all OP_FAIL means FAIL,
        /// and anything else is PARTIAL_FAIL. An item whose code is neither counts toward no tally.
        /// A list made only of such items therefore gives counts of 0 and 0 against its length and
        /// ends as PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<GdtUnitOpResult> orsList)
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

        /// <summary>
        /// Sends the caller's units to the operator as given, with none of the rebuilding done by
        /// AddUnit.
        /// </summary>
        public GdtUnitOpResultListResponse UpdateUnit(List<GdtUnit> unitList, int cid)
        {
            GdtUnitOpResultListResponse response = new GdtUnitOpResultListResponse();
            try
            {
                GdtUnitOperator opInterface = new GdtUnitOperator();
                var orList = opInterface.UpdateUnit(unitList, cid);
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.UPDATE_UNIT_FAIL;
                error.errmsg = "UPDATE_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---UpdateUnit---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Delete counterpart of UpdateUnit, with its own error code.
        /// </summary>
        public GdtUnitOpResultListResponse DeleteUnit(List<GdtUnit> unitList, int cid)
        {
            GdtUnitOpResultListResponse response = new GdtUnitOpResultListResponse();
            try
            {
                GdtUnitOperator opInterface = new GdtUnitOperator();
                var orList = opInterface.DeleteUnit(unitList, cid);
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DELETE_UNIT_FAIL;
                error.errmsg = "DELETE_UNIT_FAIL";
                response.errors.Add(error);
                Global.log.Error("UnitManager---DeleteUnit---使用cid=" + cid, e);
            }
            return response;
        }

        

        /// <summary>
        /// Looks up units by cid, accid and src1. Status is SUCCESS whenever the operator returns,
        /// whatever the list holds.
        /// </summary>
        public GdtUnitListResponse GetUnitByPlanId(int cid, int accid, string src1)
        {
            GdtUnitListResponse response = new GdtUnitListResponse();
            try
            {
                GdtUnitOperator opInterface = new GdtUnitOperator();
                var unitList = opInterface.GetUnitByPlanId(cid, accid, src1);
                response.value = unitList;
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_UNIT_BY_PLAN_ID_FAIL;
                error.errmsg = "GET_UNIT_BY_PLAN_ID_FAIL";
                response.errors.Add(error);
                Global.log.Error(String.Format("UnitManager---GetUnitByPlanId---使用cid={0},accid={1},src1={2}", cid, accid, src1), e);
            }
            return response;
        }
        /// <summary>
        /// Wraps the one unit found by src1 and seid in a single-element list. A null return still
        /// yields a one-entry list with SUCCESS. On exception it sets the same error code and log
        /// format as GetUnitByPlanId.
        /// </summary>
        public GdtUnitListResponse GetUnitBySeid(int cid, int accid, string src1, string seid)
        {
            GdtUnitListResponse response = new GdtUnitListResponse();
            try
            {
                GdtUnitOperator opInterface = new GdtUnitOperator();
                var unitList =  new List<GdtUnit> { opInterface.GetUnitBySeId(cid, accid, src1, seid)};
                response.value = unitList;
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_UNIT_BY_PLAN_ID_FAIL;
                error.errmsg = "GET_UNIT_BY_PLAN_ID_FAIL";
                response.errors.Add(error);
                Global.log.Error(String.Format("UnitManager---GetUnitByPlanId---使用cid={0},accid={1},src1={2}", cid, accid, src1), e);
            }
            return response;
        }
    }
}
