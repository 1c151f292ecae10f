using System;

namespace NorraTor.Entity
{
    /// <summary>One click of a conversion route (its level in the route, where and when).</summary>
    public class LevelClick
    {
        public int Accid { get; set; }
        public string AccName { get; set; }
        public string Channel { get; set; }
        public int Level { get; set; }
        public DateTime IndateTime { get; set; }
        public string Eventrkey { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Uname { get; set; }
        // Members read and written by 004's tracking-event cache (BaseTrackingEvent).
        public string Des1 { get; set; }
        public string IdeaId { get; set; }
        public int MatchType { get; set; }
        public string RefURL { get; set; }
        public string SearchWord { get; set; }
        public int Uid { get; set; }
        public string Ukey { get; set; }
    }
}
