// Members of the present service interfaces that these engine services lack (the interfaces are
// newer than the services). Where the service has the plain counterpart it is used (Baidu V4's
// exclude-IP list goes through its account info); where the engine offers no such call the result
// says so (AGSTATUS.FAIL and a message) and it is logged.
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.baidunms
{
    partial class BaiduNmsAccountService
    {
        /// <summary>
        /// Any id list gives the same result: a FAIL OperResult whose message names this type and
        /// the operation. Callers must check Code rather than expect an exception.
        /// </summary>
        public OperResult GetAllObject(List<string> idList) { return NotOffered("GetAllObject"); }
        /// <summary>
        /// The result is null rather than an empty array, after an error is logged, so callers have
        /// to check for null before they iterate.
        /// </summary>
        public string[] GetExcludeIp() { BaseService.log.Error(GetType().Name + ": GetExcludeIp is not offered by this engine"); return null; }
        /// <summary>
        /// The addresses are not sent anywhere. The result is FAIL with an explanatory message.
        /// </summary>
        public OperResult UpdateExcludeIp(string[] ipList) { return NotOffered("UpdateExcludeIp"); }
        /// <summary>
        /// The message is built from the runtime type name. For example, NotOffered("GetAllObject")
        /// here gives "BaiduNmsAccountService: GetAllObject is not offered by this engine", which
        /// is both logged and put in Message. Code is FAIL and Obj is left at its default. Each
        /// class below declares its own private copy, because a private member of one class is not
        /// visible to another.
        /// </summary>
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3AccountService
    {
        /// <summary>
        /// No update check is made. The caller gets a FAIL result and the call is logged.
        /// </summary>
        public OperResult CheckUpdate() { return NotOffered("CheckUpdate"); }
        /// <summary>
        /// The array always has exactly one element: the single account this service is bound to.
        /// That element is null if GetAccountInfo returns null.
        /// </summary>
        public SEAccountInfo[] GetAccountsInfo() { return new SEAccountInfo[] { GetAccountInfo() }; }
        /// <summary>
        /// The result is a FAIL OperResult, never data, so Obj stays unset.
        /// </summary>
        public OperResult GetAllObject(List<string> idList) { return NotOffered("GetAllObject"); }
        /// <summary>
        /// This logs and returns null, the same contract as the other engines that lack exclude-IP
        /// support.
        /// </summary>
        public string[] GetExcludeIp() { BaseService.log.Error(GetType().Name + ": GetExcludeIp is not offered by this engine"); return null; }
        public OperResult UpdateExcludeIp(string[] ipList) { return NotOffered("UpdateExcludeIp"); }
        /// <summary>
        /// The call succeeds only when account info came back and its Error is null or empty. For
        /// example, an info whose Error is "" gives SUCESS; an Error of "auth failed" gives FAIL
        /// with that text as Message; a null info gives FAIL with a null Message. Obj carries the
        /// info in every case.
        /// </summary>
        public OperResult Valitate() { SEAccountInfo info = GetAccountInfo(); OperResult r = new OperResult(); r.Code = info != null && string.IsNullOrEmpty(info.Error) ? AGSTATUS.SUCESS : AGSTATUS.FAIL; r.Message = info == null ? null : info.Error; r.Obj = info; return r; }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3BulkJobService
    {
        /// <summary>
        /// The ref array is not assigned, so the caller's urls value is unchanged when the FAIL
        /// result comes back.
        /// </summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false) { return NotOffered("GetAllStatusReportFile by plan"); }
        /// <summary>
        /// This is the same FAIL-and-log helper, private to the bulk job class.
        /// </summary>
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3CreativeService
    {
        /// <summary>
        /// This logs an error and returns null instead of an empty array, so a null means the
        /// lookup is not offered, not that nothing was found.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeById by id type is not offered by this engine"); return null; }
        /// <summary>
        /// It has the same null-returning contract as GetCreativeById.
        /// </summary>
        public SECreative[] GetCreativeByIdV1(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeByIdV1 is not offered by this engine"); return null; }
        /// <summary>
        /// The OperResult form of the lookup reports the gap as Code FAIL rather than as a null.
        /// </summary>
        public OperResult GetCreativeByIdV2(long[] ids, int idType) { return NotOffered("GetCreativeByIdV2"); }
        /// <summary>
        /// The result, errors and side effects are exactly those of UpdateCreative.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives) { return UpdateCreative(creatives); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3FolderService
    {
        /// <summary>
        /// The parameterless overload passes null to the one-argument GetFolder, which decides what
        /// a null argument selects.
        /// </summary>
        public OperResult GetFolder() { return GetFolder(null); }
        /// <summary>
        /// Like GetFolder, it forwards null to the overload that takes an argument, so its
        /// behaviour is whatever that overload does with null.
        /// </summary>
        public OperResult GetMonitorWordByFolderId() { return GetMonitorWordByFolderId(null); }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3KeywordService
    {
        /// <summary>
        /// This forwards directly to AddKeyword, so the V2 name adds no checks of its own.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keywords) { return AddKeyword(keywords); }
        /// <summary>
        /// It logs and returns null. Callers must treat null as "not offered", not as "no
        /// keywords".
        /// </summary>
        public SEKeyword[] GetKeywordByIds(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIds by id type is not offered by this engine"); return null; }
        public SEKeyword[] GetKeywordByIdsV2(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIdsV2 is not offered by this engine"); return null; }
        /// <summary>
        /// The V3 and V4 lookups return OperResult, so here they report FAIL with the message
        /// instead of null.
        /// </summary>
        public OperResult GetKeywordByIdsV3(long[] ids, int type) { return NotOffered("GetKeywordByIdsV3"); }
        public OperResult GetKeywordByIdsV4(long[] ids, int type) { return NotOffered("GetKeywordByIdsV4"); }
        /// <summary>
        /// The keywords are returned whole through GetKeywordById. Whatever status fields that
        /// method fills come back with them.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids) { return GetKeywordById(ids); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3PlanService
    {
        /// <summary>
        /// It gives the same plans as GetAllPlan, with nothing added.
        /// </summary>
        public SEPlan[] GetAllPlanV2() { return GetAllPlan(); }
    }
}

namespace SEAPICommons.API.baiduV4
{
    partial class BaiduV4AccountService
    {
        /// <summary>
        /// The caller gets a logged FAIL result rather than an update check.
        /// </summary>
        public OperResult CheckUpdate() { return NotOffered("CheckUpdate"); }
        /// <summary>
        /// The array holds one element, and that element may be null if no account info is
        /// returned.
        /// </summary>
        public SEAccountInfo[] GetAccountsInfo() { return new SEAccountInfo[] { GetAccountInfo() }; }
        public OperResult GetAllObject(List<string> idList) { return NotOffered("GetAllObject"); }
        /// <summary>
        /// The address list is read from the account info. The result is null either when no info
        /// comes back or when its ExcludeIp is null.
        /// </summary>
        public string[] GetExcludeIp() { SEAccountInfo info = GetAccountInfo(); return info == null ? null : info.ExcludeIp; }
        /// <summary>
        /// A fresh account info is built with only ExcludeIp set and ExcludeIpSecified marked true.
        /// All other fields keep their defaults. A null ipList is still sent with the flag set.
        /// </summary>
        public OperResult UpdateExcludeIp(string[] ipList) { SEAccountInfo si = new SEAccountInfo(); si.ExcludeIp = ipList; si.ExcludeIpSecified = true; return UpdateAccountInfo(si); }
        /// <summary>
        /// The rule matches the other Valitate: SUCESS only for non-null info with an empty Error,
        /// and the info is returned in Obj.
        /// </summary>
        public OperResult Valitate() { SEAccountInfo info = GetAccountInfo(); OperResult r = new OperResult(); r.Code = info != null && string.IsNullOrEmpty(info.Error) ? AGSTATUS.SUCESS : AGSTATUS.FAIL; r.Message = info == null ? null : info.Error; r.Obj = info; return r; }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.baiduV4
{
    partial class BaiduV4KeywordService
    {
        /// <summary>
        /// This forwards to GetKeywordById, so each keyword comes back with whatever status that
        /// call fills in.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids) { return GetKeywordById(ids); }
    }
}

namespace SEAPICommons.API.google
{
    partial class GoogleAccountService
    {
        /// <summary>
        /// There is no bulk object lookup here, so the result is FAIL with a logged message.
        /// </summary>
        public OperResult GetAllObject(List<string> idList) { return NotOffered("GetAllObject"); }
        /// <summary>
        /// It returns null after logging, matching the null contract used for this call elsewhere.
        /// </summary>
        public string[] GetExcludeIp() { BaseService.log.Error(GetType().Name + ": GetExcludeIp is not offered by this engine"); return null; }
        /// <summary>
        /// The list is not applied. The result reports FAIL.
        /// </summary>
        public OperResult UpdateExcludeIp(string[] ipList) { return NotOffered("UpdateExcludeIp"); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.google
{
    partial class GoogleBulkJobService
    {
        /// <summary>
        /// The caller's urls array is left as it was, and the result is FAIL.
        /// </summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false) { return NotOffered("GetAllStatusReportFile by plan"); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.google
{
    partial class GoogleCreativeService
    {
        /// <summary>
        /// A null return here means the lookup is not offered; the error is logged.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeById by id type is not offered by this engine"); return null; }
        public SECreative[] GetCreativeByIdV1(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeByIdV1 is not offered by this engine"); return null; }
        public OperResult GetCreativeByIdV2(long[] ids, int idType) { return NotOffered("GetCreativeByIdV2"); }
        /// <summary>
        /// The V2 update is UpdateCreative under another name, with identical results.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives) { return UpdateCreative(creatives); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.google
{
    partial class GoogleKeywordService
    {
        /// <summary>
        /// Keyword creation goes straight to AddKeyword.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keywords) { return AddKeyword(keywords); }
        public SEKeyword[] GetKeywordByIds(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIds by id type is not offered by this engine"); return null; }
        public SEKeyword[] GetKeywordByIdsV2(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIdsV2 is not offered by this engine"); return null; }
        /// <summary>
        /// The OperResult-returning lookups fail with a message naming this type.
        /// </summary>
        public OperResult GetKeywordByIdsV3(long[] ids, int type) { return NotOffered("GetKeywordByIdsV3"); }
        public OperResult GetKeywordByIdsV4(long[] ids, int type) { return NotOffered("GetKeywordByIdsV4"); }
        /// <summary>
        /// Keyword status comes from the full by-id lookup, GetKeywordById.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids) { return GetKeywordById(ids); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.google
{
    partial class GooglePlanService
    {
        /// <summary>
        /// It returns GetAllPlan's result unchanged.
        /// </summary>
        public SEPlan[] GetAllPlanV2() { return GetAllPlan(); }
    }
}

namespace SEAPICommons.API.qihoo
{
    partial class QihooCreativeService
    {
        /// <summary>
        /// This logs and returns null, so callers must check for null before they use the array.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeById by id type is not offered by this engine"); return null; }
        public SECreative[] GetCreativeByIdV1(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeByIdV1 is not offered by this engine"); return null; }
        public OperResult GetCreativeByIdV2(long[] ids, int idType) { return NotOffered("GetCreativeByIdV2"); }
        /// <summary>
        /// Updates go through UpdateCreative unchanged.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives) { return UpdateCreative(creatives); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.qihoo
{
    partial class QihooKeywordService
    {
        /// <summary>
        /// It forwards to AddKeyword.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keywords) { return AddKeyword(keywords); }
        /// <summary>
        /// This logs and returns null for the typed id lookups.
        /// </summary>
        public SEKeyword[] GetKeywordByIds(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIds by id type is not offered by this engine"); return null; }
        public SEKeyword[] GetKeywordByIdsV2(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIdsV2 is not offered by this engine"); return null; }
        /// <summary>
        /// It returns FAIL with a message rather than null.
        /// </summary>
        public OperResult GetKeywordByIdsV3(long[] ids, int type) { return NotOffered("GetKeywordByIdsV3"); }
        public OperResult GetKeywordByIdsV4(long[] ids, int type) { return NotOffered("GetKeywordByIdsV4"); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.shenma
{
    partial class ShenmaCreativeService
    {
        /// <summary>
        /// It returns null after logging an error that names this type.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeById by id type is not offered by this engine"); return null; }
        public SECreative[] GetCreativeByIdV1(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeByIdV1 is not offered by this engine"); return null; }
        public OperResult GetCreativeByIdV2(long[] ids, int idType) { return NotOffered("GetCreativeByIdV2"); }
        /// <summary>
        /// It delegates to UpdateCreative.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives) { return UpdateCreative(creatives); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.shenma
{
    partial class ShenmaPlanService
    {
        /// <summary>
        /// It is the same as GetAllPlan.
        /// </summary>
        public SEPlan[] GetAllPlanV2() { return GetAllPlan(); }
    }
}

namespace SEAPICommons.API.sogou
{
    partial class SogouAccountService
    {
        /// <summary>
        /// The result is FAIL; the ids do not reach the engine.
        /// </summary>
        public OperResult GetAllObject(List<string> idList) { return NotOffered("GetAllObject"); }
        /// <summary>
        /// It logs and returns null.
        /// </summary>
        public string[] GetExcludeIp() { BaseService.log.Error(GetType().Name + ": GetExcludeIp is not offered by this engine"); return null; }
        public OperResult UpdateExcludeIp(string[] ipList) { return NotOffered("UpdateExcludeIp"); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.sogou
{
    partial class SogouCreativeService
    {
        /// <summary>
        /// A null result means the lookup is not offered.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeById by id type is not offered by this engine"); return null; }
        public SECreative[] GetCreativeByIdV1(long[] id, int type) { BaseService.log.Error(GetType().Name + ": GetCreativeByIdV1 is not offered by this engine"); return null; }
        public OperResult GetCreativeByIdV2(long[] ids, int idType) { return NotOffered("GetCreativeByIdV2"); }
        /// <summary>
        /// It delegates to UpdateCreative.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives) { return UpdateCreative(creatives); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}

namespace SEAPICommons.API.sogou
{
    partial class SogouKeywordService
    {
        /// <summary>
        /// Keyword creation goes through AddKeyword as is.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keywords) { return AddKeyword(keywords); }
        public SEKeyword[] GetKeywordByIds(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIds by id type is not offered by this engine"); return null; }
        public SEKeyword[] GetKeywordByIdsV2(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetKeywordByIdsV2 is not offered by this engine"); return null; }
        /// <summary>
        /// The OperResult lookups report FAIL with a logged message.
        /// </summary>
        public OperResult GetKeywordByIdsV3(long[] ids, int type) { return NotOffered("GetKeywordByIdsV3"); }
        public OperResult GetKeywordByIdsV4(long[] ids, int type) { return NotOffered("GetKeywordByIdsV4"); }
        /// <summary>
        /// Status is read through GetKeywordById, so it contains whatever that call returns for the
        /// ids.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids) { return GetKeywordById(ids); }
        private OperResult NotOffered(string operation) { string msg = GetType().Name + ": " + operation + " is not offered by this engine"; BaseService.log.Error(msg); OperResult r = new OperResult(); r.Code = AGSTATUS.FAIL; r.Message = msg; return r; }
    }
}
