using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>The clicks that led to one conversion (its rkey).</summary>
    public class ClickLevel
    {
        public string Rkey { get; set; }
        public List<LevelClick> LevelClickList { get; set; }
    }
}
