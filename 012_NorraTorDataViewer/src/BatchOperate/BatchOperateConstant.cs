namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// 批量操作复选框名称
    /// </summary>
    public enum CheckBoxName
    {
        /// <summary>
        /// 开启多个账户任务时 批量添加账户
        /// </summary>
        MultiAccount,

        /// <summary>
        /// 关键词追踪
        /// </summary>
        Tracking,

        /// <summary>
        /// 开启单账户任务时 批量操作配置
        /// </summary>
        Config,

        /// <summary>
        /// 开启单账户任务时 批量IDcreative
        /// </summary>
        IDCreative,

        /// <summary>
        /// 开启单账户任务时 批量设置否定词
        /// </summary>
        SetUnitNegative,

        /// <summary>
        /// 开启单账户任务时 批量编辑账户名
        /// </summary>
        AccName
    }

    /// <summary>
    /// 关键词追踪事件类型
    /// </summary>
    public delegate void KeyWordTrackingEventHandler();

}
