using SEAPICommons.common.Entity;

namespace NorraTor.RENTETIX.Operate
{
    // Result words and codes of the batch operations, as the Operate classes name them. The
    // result texts are the ones the client's batch pages compare OperateInfo.OperateResult with
    // (003 BaseOperationControl, 012 *OperateControl: "成功", "错误", "忽略").

    /// <summary>Result text of a row (OperateInfo.OperateResult).</summary>
    public static class ResultConstant
    {
        public const string Success = "成功";
        public const string Error = "错误";
        public const string Skip = "忽略";
    }

    /// <summary>Result text of a row (OperateInfo.OperateResult), as PlanOperate names it.</summary>
    public static class OperateResultFlag
    {
        public const string 成功 = "成功";
        public const string 错误 = "错误";
        public const string 忽略 = "忽略";
    }

    /// <summary>Outcome of an ad-API call (OperResult.Code).</summary>
    public static class PRIVILIA
    {
        public static readonly AGSTATUS 成功 = AGSTATUS.SUCCESS;
        public static readonly AGSTATUS 部分成功 = AGSTATUS.PARTIAL_FAIL;
        public static readonly AGSTATUS 失败 = AGSTATUS.FAIL;
    }

    /// <summary>Plan switches (HasServiceRatio, Mobilehq_switch): 012 reads 开启 as 1 and 关闭 as 0.</summary>
    public enum MobileSwitchEnum
    {
        不开启 = 0,
        开启 = 1
    }

    public enum HasServiceRatioEnum
    {
        不开启 = 0,
        开启 = 1
    }

    /// <summary>PauseStatus of an update: 1 (WhetherType.TYPE_YES) sends Pause, 0 leaves it.</summary>
    public enum PauseStatusEnum
    {
        百度恢复 = 0,
        百度暂停 = 1
    }

    /// <summary>Shenma schedule weekdays, as PlanOperate.GetWeekIndex numbers them.</summary>
    public enum WeekDayEnumShenMa
    {
        周一 = 1,
        周二 = 2,
        周三 = 3,
        周四 = 4,
        周五 = 5,
        周六 = 6,
        周日 = 7
    }

    /// <summary>Level of Common.Function.GetLimitCount (1 plans, 2 units, 3 keywords, 4 creatives).</summary>
    public enum ObjectType
    {
        计划 = 1
    }

    /// <summary>PlanInfo.Device: 012's GetDevice gives -1 when the row names no device.</summary>
    public enum DeviceType
    {
        不支持 = -1
    }
}
