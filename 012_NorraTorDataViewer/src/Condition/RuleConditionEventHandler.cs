/*
 * Two sender-only delegate types signal copying or deleting a bid rule condition.
 */
namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// 出价规则条件复制事件
    /// </summary>
    /// <param name="sender"></param>
    public delegate void RuleConditionCopyEventHandler(object sender);

    public delegate void RuleConditionDelEventHandler(object sender);
}
