namespace NorraTor.DataViewer.DataViewer.Graph
{
    /// <summary>
    /// 趋势图的事件,刷新右侧folder列表数据
    /// </summary>
    /// <param name="accNames">选中账户名</param>
    /// <param name="accIds">选中账户ID</param>
    /// <param name="isAll">是否为全部账户数据</param>
    public delegate void RefreshAccountList(string accNames, string accIds, bool isAll);
}
