/*
 * Wraps DspUnitOperator calls that add, update, delete and list DSP units for a cid, and packs the
 * results into response objects. Each public method creates its own operator. For add, update and
 * delete, the overall status comes from the per-unit results. Any exception sets status FAIL, adds
 * one error with an operation-specific code and message, and is logged instead of rethrown. Add
 * first rebuilds the incoming units through builtMyUnit before sending them on.
 */
using FennoRix.Entity;
using FennoRix.Operation;
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 创意管理器
    /// </summary>
    public class UnitDspManager
    {
        /// <summary>
        /// 创建DSP创意
        /// </summary>        
        public DspUnitOpResultListResponse AddUnit(List<DspUnit> unitList, int cid)
        {
            DspUnitOpResultListResponse rv = new DspUnitOpResultListResponse();
            try
            {
                DspUnitOperator unitop = new DspUnitOperator();
                //构建创意
                unitList = builtMyUnit(unitList, cid);
                List<DspUnitOpResult> retList = unitop.AddDspUnit(unitList, cid);
                rv.value = retList;
                // The status reflects how many units succeeded, as decided by getRetCode.
                rv.status = getRetCode(retList);
            }
            catch (Exception e)
            {
                rv.status = ErrorCode.WebServiceStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = ErrorCode.WSErrorCode.OPERATION_ADD_UNIT_FAIL;
                wse.errmsg = "ADD_UNIT_FAIL";
                rv.errors.Add(wse);
                Global.log.Error("UnitManager---AddUnit---使用cid=" + cid, e);
            }
            return rv;
        }


        /// <summary>
        /// 构建自己的创意
        /// </summary>
        private List<DspUnit> builtMyUnit(List<DspUnit> unitList, int cid)
        {
            // The result is a new list of new objects holding only the fields copied below; any
            // other field of DspUnit keeps the value a fresh DspUnit starts with.
            List<DspUnit> myList = new List<DspUnit>();
            if (unitList != null && unitList.Count > 0)
            {
                foreach (DspUnit unit in unitList)
                {
                    DspUnit myUnit = new DspUnit();
                    // Every rebuilt unit gets an id of -1 instead of the incoming one.
                    myUnit.id = -1;
                    myUnit.cid = unit.cid;
                    myUnit.accid = unit.accid;
                    myUnit.seid = unit.seid;
                    myUnit.src1 = unit.src1;
                    // src2 is generated from the method's cid argument and the unit's des2, while
                    // myUnit.cid is copied from the unit itself.
                    myUnit.src2 = FennoRix.Util.Utility.GenSrc(cid, unit.des2);
                    myUnit.des2 = unit.des2;
                    myUnit.status = unit.status;
                    myUnit.pause = unit.pause;
                    myUnit.price = unit.price;
                    myUnit.type = unit.type;
                    myUnit.freq = unit.freq;
                    myUnit.promotiontype = unit.promotiontype;
                    myUnit.mediatype = unit.mediatype;
                    myUnit.appid = unit.appid;
                    myUnit.appversion = unit.appversion;
                    myUnit.createtime = unit.createtime;
                    myUnit.updatetime = unit.updatetime;
                    myList.Add(myUnit);
                }
            }
            return myList;
        }


        /// <summary>
        /// 获取返回码
        /// </summary>
        private int getRetCode(List<DspUnitOpResult> orsList)
        {
            // A null or empty result list counts as complete failure.
            if (orsList == null || orsList.Count == 0) return ErrorCode.WebServiceStatus.FAIL;
            // Codes other than FAIL and SUCCESS add to neither counter, so any such code rules out
            // an overall SUCCESS or FAIL.
            int sc = 0, fc = 0;
            foreach (DspUnitOpResult ors in orsList)
            {
                if (ors.code == OpResult.STATUS.FAIL)
                {
                    fc++;
                }
                else if (ors.code == OpResult.STATUS.SUCCESS)
                {
                    sc++;
                }
            }
            // For example, three results with two successes and one failure give PART_SUCCESS, and
            // three failures give FAIL.
            if (sc == orsList.Count)
            {
                return ErrorCode.WebServiceStatus.SUCCESS;
            }
            else if (fc == orsList.Count)
            {
                return ErrorCode.WebServiceStatus.FAIL;
            }
            else
            {
                return ErrorCode.WebServiceStatus.PART_SUCCESS;
            }

        }

        /// <summary>
        /// 更新DSP创意
        /// </summary>        
        public DspUnitOpResultListResponse UpdateUnit(List<DspUnit> unitList, int cid)
        {
            DspUnitOpResultListResponse rv = new DspUnitOpResultListResponse();
            try
            {
                DspUnitOperator unitop = new DspUnitOperator();
                // Unlike add, the units go to the operator exactly as received.
                List<DspUnitOpResult> retList = unitop.UpdateUnit(unitList, cid);
                rv.value = retList;
                rv.status = getRetCode(retList);
            }
            catch (Exception e)
            {
                rv.status = ErrorCode.WebServiceStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = ErrorCode.WSErrorCode.OPERATION_UPDATE_UNIT_FAIL;
                wse.errmsg = "UPDATE_UNIT_FAIL";

                rv.errors.Add(wse);
                Global.log.Error("UnitManager---UpdateUnit---使用cid=" + cid, e);
            }
            return rv;
        }

        /// <summary>
        /// 删除DSP创意
        /// </summary>        
        public DspUnitOpResultListResponse DeleteUnit(List<DspUnit> unitList, int cid)
        {
            DspUnitOpResultListResponse rv = new DspUnitOpResultListResponse();
            try
            {
                DspUnitOperator unitop = new DspUnitOperator();
                // Units are passed unchanged, and the status comes from the per-unit results as in
                // add and update.
                List<DspUnitOpResult> retList = unitop.DeleteUnit(unitList, cid);
                rv.value = retList;
                rv.status = getRetCode(retList);
            }
            catch (Exception e)
            {
                rv.status = ErrorCode.WebServiceStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = ErrorCode.WSErrorCode.OPERATION_DEL_UNIT_FAIL;
                wse.errmsg = "DELETE_UNIT_FAIL";
                rv.errors.Add(wse);
                Global.log.Error("UnitManager---DeleteUnit---使用cid=" + cid, e);
            }
            return rv;
        }

        /// <summary>
        /// Looks up the units of one plan, given by src1, under a cid and account.
        /// </summary>
        public DspUnitListResponse GetUnitByPlanId(int cid, int accid, string src1)
        {
            DspUnitListResponse rv = new DspUnitListResponse();
            try
            {
                DspUnitOperator unitop = new DspUnitOperator();
                List<DspUnit> unitList = unitop.GetUnitByPlanId(cid, accid, src1);
                rv.value = unitList;
                // SUCCESS is set whenever the operator returns, including for an empty list. Only
                // an exception sets FAIL.
                rv.status = ErrorCode.WebServiceStatus.SUCCESS;
            }
            catch (Exception e)
            {
                rv.status = ErrorCode.WebServiceStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = ErrorCode.WSErrorCode.OPERATION_GET_UNIT_BY_PLAN_ID_FAIL;
                wse.errmsg = "GET_UNIT_BY_PLAN_ID_FAIL";
                rv.errors.Add(wse);
                Global.log.Error(string.Format("UnitManager---GetUnitByPlanId---使用cid={0},accid={1},src1={2}", cid, accid, src1), e);
            }
            return rv;
        }
    }
}
