namespace NorraTor.Entity
{
    public class IosApp
    {
    }
}
