namespace NorraTor.Entity
{
    /// <summary>
    /// 三级归因实体类
    /// </summary>
    public class AGLevelREV : AGREV
    {
        /// <summary>
        /// 归因等级，0,1,2分别表示反查1级、2级和3级
        /// </summary>
        public int Level { get => level; set => level = value; }

        private int level = -1;
    }
}
