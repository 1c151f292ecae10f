using System;

namespace NorraTor.Entity
{
    /// <summary>One tracked conversion event (revenue service or Kudu) as the client shows it.</summary>
    public class AGTrackingEvt
    {
        public int Accid { get; set; }
        public string AccName { get; set; }
        public string Channel { get; set; }
        public string Rkey { get; set; }
        public string Ukey { get; set; }
        public string Src3 { get; set; }
        public string SearchWord { get; set; }
        public DateTime EvtDateTime { get; set; }
        public DateTime IndateTime { get; set; }
        public int EvenTid { get; set; }
        public string Evtp1 { get; set; }
        public string Evtp2 { get; set; }
        public string Evtp3 { get; set; }
        public string Evtp4 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Uname { get; set; }
    }
}
