namespace NorraTor.Entity
{
    public class LoginStatus
    {
    }
}
