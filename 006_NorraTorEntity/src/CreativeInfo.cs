namespace NorraTor.Entity
{
    public class CreativeInfo : OperateInfo
    {
    }
}
