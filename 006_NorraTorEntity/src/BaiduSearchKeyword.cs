using System;

namespace NorraTor.Entity
{
    /// <summary>A keyword of the keyword library with its search volume and cost figures.</summary>
    public class BaiduSearchKeyword
    {
        public int SrcId { get; set; }
        public string RawQuery { get; set; }
        public DateTime Dateline { get; set; }
        public string Query { get; set; }
        public string[] Words { get; set; }
        public int Pv { get; set; }
        public int Epv { get; set; }
        public int Imp { get; set; }
        public int Click { get; set; }
        public double Charge { get; set; }
        public int Hour { get; set; }
    }
}
