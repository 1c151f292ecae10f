namespace NorraTor.RES
{
    /// <summary>
    /// Marks the assembly that holds the NorraTor.RES.* embedded resources.
    /// </summary>
    public class ResClass
    {
    }
}
