namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    /// <summary>
    /// 委托，添加账户节点
    /// </summary>
    public delegate void Shijian();
}
