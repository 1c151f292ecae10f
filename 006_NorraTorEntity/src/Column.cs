namespace NorraTor.Entity
{
    public class Column
    {
    }
}
