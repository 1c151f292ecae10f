namespace NorraTor.Function
{
    /// <summary>
    /// A handler without arguments (AGThreadPool.Interrupted).
    /// </summary>
    public delegate void eventFunc();
}
