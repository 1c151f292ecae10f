namespace NorraTor.Entity
{
    public class AGSEMKR
    {
    }
}
