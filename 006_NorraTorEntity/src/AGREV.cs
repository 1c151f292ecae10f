namespace NorraTor.Entity
{
    /// <summary>
    /// 归因实体基类 (AGLevelREV 的基类)
    /// </summary>
    public class AGREV
    {
    }
}
