namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// 展现排名搜索框更改URL并回车， 通知微行数据展现域下拉列表下载对应域数据及RS搜索框URL添加域
    /// </summary>
    public delegate void RankRsDomainEventHandler();
}
