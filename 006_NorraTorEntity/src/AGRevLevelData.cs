using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>Revenue of one unit per route level for a period.</summary>
    public class AGRevLevelData
    {
        public int Cid { get; set; }
        public DateTime StartDiff { get; set; }
        public DateTime EndDiff { get; set; }
        public int Uid { get; set; }
        public string Ukey { get; set; }
        public string Uname { get; set; }
        public List<AGLevelREV> LevelRevList { get; set; }
    }

}
