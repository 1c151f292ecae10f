/*
 * Carries one tracked conversion event as a flat record: account, keys, search word, event times,
 * event and description fields, visitor and region details, revenue figures and the click routes
 * behind the conversion. It only holds data and has no behaviour.
 */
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
        // Members read and written by 004's tracking-event cache (BaseTrackingEvent).
        public int Cid { get; set; }
        public string Des1 { get; set; }
        public string InURL { get; set; }
        public int MatchType { get; set; }
        public double Orev { get; set; }
        /// <summary>
        /// REV is a public field rather than a property, so code that reflects over properties
        /// alone will not see it; like the list below, it is null until assigned.
        /// </summary>
        public double[] REV;
        public string Param { get; set; }
        public string RefURL { get; set; }
        public string RefWebsite { get; set; }
        public int Region1 { get; set; }
        public int Region2 { get; set; }
        public int Region3 { get; set; }
        public string Tid { get; set; }
        public int Uid { get; set; }
        public string UserId { get; set; }
        public string UserIp { get; set; }
        /// <summary>
        /// Null by default; each ClickLevel holds one Rkey and its list of clicks.
        /// </summary>
        public System.Collections.Generic.List<ClickLevel> ClickLevelList { get; set; }
    }
}
