namespace NorraTor.Entity
{
    public class AndroidApp
    {
    }
}
