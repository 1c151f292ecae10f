namespace NorraTor.Entity
{
    public class UnitInfo : OperateInfo
    {
    }
}
