namespace NorraTor.Entity
{
    /// <summary>
    /// 归因实体基类 (AGLevelREV 的基类)
    /// </summary>
    public class AGREV
    {
        public double Orev { get; set; }
        public double[] REV { get; set; }
    }
}
