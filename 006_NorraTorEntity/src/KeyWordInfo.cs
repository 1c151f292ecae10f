namespace NorraTor.Entity
{
    public class KeyWordInfo : OperateInfo
    {
    }
}
