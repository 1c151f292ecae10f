namespace NorraTor
{
    /// <summary>
    /// A dialog of the client's style without the bottom button bar.
    /// </summary>
    public class FrmBaseWithoutBottom : FrmBase
    {
    }
}
