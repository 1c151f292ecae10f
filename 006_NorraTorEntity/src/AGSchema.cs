namespace NorraTor.Entity
{
    public class AGSchema
    {
    }
}
