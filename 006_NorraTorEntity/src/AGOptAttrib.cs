namespace NorraTor.Entity
{
    /// <summary>An attribute (name and value) that an optimisation group overrides.</summary>
    public class AGOptAttrib
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
    }
}
