namespace NorraTor.Entity
{
    public class NameValuePair
    {
    }
}
