namespace NorraTor.Entity
{
    /// <summary>
    /// A customer's custom revenue column (from the revenue service's RevDef): its index, event,
    /// name, formula and value type. Members as 005 fills them and 004/012 read them.
    /// </summary>
    public class AGRevDef
    {
        public int RevIndex { get; set; }
        public int Eid { get; set; }
        public string Name { get; set; }
        public string Cal { get; set; }
        public string ValType { get; set; }
    }
}
