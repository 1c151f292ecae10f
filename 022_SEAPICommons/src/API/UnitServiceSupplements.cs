// Members of the present service interfaces that these engine services lack (the interfaces are
// newer than the services). Where the service has the plain counterpart it is used; where the
// engine offers no such call the result says so (AGSTATUS.FAIL and a message) and it is logged.
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3UnitService
    {
        public SEUnit[] GetUnitById(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetUnitById by id type is not offered by this engine"); return null; }
    }
}

namespace SEAPICommons.API.google
{
    partial class GoogleUnitService
    {
        public SEUnit[] GetUnitById(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetUnitById by id type is not offered by this engine"); return null; }
    }
}

namespace SEAPICommons.API.qihoo
{
    partial class QihooUnitService
    {
        public SEUnit[] GetUnitById(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetUnitById by id type is not offered by this engine"); return null; }
    }
}

namespace SEAPICommons.API.shenma
{
    partial class ShenmaUnitService
    {
        public SEUnit[] GetUnitById(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetUnitById by id type is not offered by this engine"); return null; }
    }
}

namespace SEAPICommons.API.sogou
{
    partial class SogouUnitService
    {
        public SEUnit[] GetUnitById(long[] ids, int type) { BaseService.log.Error(GetType().Name + ": GetUnitById by id type is not offered by this engine"); return null; }
    }
}
