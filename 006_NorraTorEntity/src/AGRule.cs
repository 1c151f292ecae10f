namespace NorraTor.Entity
{
    public class AGRule
    {
    }
}
