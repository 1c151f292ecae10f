namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>Media IDs that the quick-bid updaters hand to AGAPICache.GetAPIPro.</summary>
    internal static class EngineType
    {
        public const int BAIDU = 1;
    }

    /// <summary>A key/value row for a grid's DataSource (FrmCreateTabsBid: account, its tabs).</summary>
    internal class KeyValueRow<TKey, TValue>
    {
        public KeyValueRow(TKey key, TValue value) { Key = key; Value = value; }
        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }
}
