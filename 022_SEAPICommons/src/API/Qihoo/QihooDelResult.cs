/*
 * Holds the affected-record count returned by a 360 bulk delete.
 */
namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360批量删除结果的实体类
    /// </summary>
    public class QihooDelResult
    {
        public int affectedRecords { get; set; }
    }

}
