namespace NorraTor.DDL
{
    /// <summary>One filter of a Kudu REST query (the field it filters on).</summary>
    public class Filtering
    {
        public string field;
    }
}
