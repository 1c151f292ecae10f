namespace NorraTor.Entity
{
    public class ColumnCollection
    {
    }
}
