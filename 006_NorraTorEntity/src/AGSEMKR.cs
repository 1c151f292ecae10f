using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A keyword suggestion: the seed word, the suggested keyword, its searches, heat, group label, source and average CPC.
    /// </summary>
    public class AGSEMKR
    {
        public string AVGCPC { get; set; }
        public string GroupLable { get; set; }
        public decimal Hot { get; set; }
        public string KeyWord { get; set; }
        public int Searches { get; set; }
        public string SeedWords { get; set; }
        public string Source { get; set; }
    }
}
