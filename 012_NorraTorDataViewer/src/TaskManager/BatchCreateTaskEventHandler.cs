using System.Collections.Generic;
using System.Data;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using NorraTor.Entity;
using NorraTor.Entity.TaskManager;
namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// 新建任务窗体中在TREELIST中更新账户节点的委托
    /// </summary>
    /// <param name="accInfo">信息账户</param>
    public delegate void AppendAccNodes(TreeList treeList, TalneVan accInfo);

    /// <summary>
    /// 新建任务窗体中在TREELIST中更新计划节点的委托
    /// </summary>
    /// <param name="accInfo">信息账户</param>
    public delegate void AppendPlanNodes(TreeList treeList, DataTable planTable, TalneVan accInfo);

    /// <summary>
    /// 新建任务窗体中在TREELIST中更新推广组节点的委托
    /// </summary>
    /// <param name="accInfo">信息账户</param>
    public delegate void AppendUnitNodes(TreeList treeList, DataTable unitTable, Dictionary<string, string> planDic, Dictionary<string, TreeListNode> planNodeDic, TalneVan accInfo);

    /// <summary>
    /// 新建任务窗体中在TREELIST中更新关键词节点的委托
    /// </summary>
    /// <param name="accInfo">信息账户</param>
    public delegate void AppendKeywordIdeaNodes(TreeList treeList, DataTable keywordTable, Dictionary<string, string> planDic, Dictionary<string, string> unitDic, Dictionary<string, TreeListNode> planNodeDic, Dictionary<string, TreeListNode> unitNodeDic, TalneVan accInfo);

}
