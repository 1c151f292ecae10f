namespace NorraTor.Interface
{
    /// <summary>Media ids of the engines (as IAccountTreeData.SE reports them).</summary>
    public enum SE_ENUM
    {
        BAIDU = 1,
        GOOGLE = 2,
        SOGOU = 3,
        QIHOO = 10,
        SHENMA = 15
    }
}
