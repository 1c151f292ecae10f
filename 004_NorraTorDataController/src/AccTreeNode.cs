namespace NorraTor.DataController
{
    /// <summary>
    /// A checked node of an account tree (AGStockDocking's AccountTree.GetAllCheckedNode): a whole
    /// account (NodeLevel EnumTreeListNode.账户层) or one plan of it (计划层, with PlanName and PlanId).
    /// </summary>
    public class AccTreeNode
    {
        public int NodeLevel { get; set; }
        public string AccName { get; set; }
        public string PlanName { get; set; }
        public string PlanId { get; set; }
    }

    /// <summary>Levels of an account tree's nodes.</summary>
    public enum EnumTreeListNode
    {
        账户层 = 0,
        计划层 = 1
    }

    /// <summary>
    /// The media whose accounts the stock docking works on, as the key of AccTreeData.AccountTreeData.
    /// The original value is unknown; it is Baidu's media id (1), the engine the client's other
    /// keyword tools serve first.
    /// </summary>
    public enum EnumIswse
    {
        wse = 1
    }
}
