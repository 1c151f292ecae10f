using System.Collections.Generic;

namespace NorraTor.Entity.Config
{
    /// <summary>
    /// A region of the region tree: its id, its parent's id, its name and its sub-regions.
    /// </summary>
    public class RegionNode
    {
        public int Id { get; set; }
        public int Pid { get; set; }
        public string Des { get; set; }
        public List<RegionNode> Children { get; set; } = new List<RegionNode>();
    }
}
