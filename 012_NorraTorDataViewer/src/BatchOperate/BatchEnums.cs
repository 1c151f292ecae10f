namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>Levels of the account tree the batch pages load or limit by (004 AccTreeData.InitDataFromDB, 002 Function.GetLimitCount).</summary>
    public enum Enum_NodeType
    {
        K_Plan = 1,
        K_Unit = 2,
        K_Keyword = 3,
        V_CreativeSet = 4
    }

    /// <summary>Data kinds by their level number (1 plans, 2 units, 3 keywords, 4 creatives).</summary>
    public enum AGDataType
    {
        PlanDataType = 1,
        UnitDataType = 2,
        KeywordDataType = 3,
        CreativeDataType = 4
    }
}
