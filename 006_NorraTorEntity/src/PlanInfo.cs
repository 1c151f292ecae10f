namespace NorraTor.Entity
{
    public class PlanInfo : OperateInfo
    {
    }
}
