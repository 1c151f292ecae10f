using System.Collections.Generic;

namespace NorraTor.DataController.TrackPath
{
    /// <summary>One shape of the conversion-path diagram as a graph node: its key, kind (acc, plan,
    /// unit, kw, eid), the chosen value and account, and the nodes its links lead to.</summary>
    public class DNode
    {
        public string ShapeKey { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string AccName { get; set; }
        public List<DNode> NextNodes { get; set; }

        public DNode()
        {
            NextNodes = new List<DNode>();
        }
    }
}
