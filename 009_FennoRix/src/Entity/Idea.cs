/*
 * Holds one search idea (creative) row as plain properties whose fields start at sentinel values,
 * so an instance built empty carries no id and no pause, status or times. The full constructor
 * fills every field except Id and Ukey, which keep their defaults. It does not take Src3 as an
 * argument: it derives Src3 itself from cid and the title text in Des3.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// A search idea (creative; AD_BASE.Idea row): title in Des3, descriptions in Des4/Des5. Pause -1001, Status -1 and DateTime.MinValue mean "not given" on update.
    /// </summary>
    [Serializable]
    public class Idea
    {
        /// <summary>
        /// Id, Cid and Accid start at -1. Neither constructor sets Id, so it stays -1 until it is
        /// assigned.
        /// </summary>
        private int id = -1;
        private int cid = -1;
        private int accid = -1;
        private int uid;
        private string seid;
        private string src1;
        private string src2;
        private string src3;
        private string des1;
        private string des2;
        private string des3;
        private string des4;
        private string des5;
        private string ukey;
        private string url;
        private string murl;
        private string trackingurl;
        private string mtrackingurl;
        private int pause = -1001;
        private int status = -1;
        private string tag;
        private DateTime createtime = DateTime.MinValue;
        private DateTime updatetime = DateTime.MinValue;

        public int Id { get { return id; } set { id = value; } }
        public int Cid { get { return cid; } set { cid = value; } }
        public int Accid { get { return accid; } set { accid = value; } }
        public int Uid { get { return uid; } set { uid = value; } }
        public string SeId { get { return seid; } set { seid = value; } }
        public string Src1 { get { return src1; } set { src1 = value; } }
        public string Src2 { get { return src2; } set { src2 = value; } }
        public string Src3 { get { return src3; } set { src3 = value; } }
        public string Des1 { get { return des1; } set { des1 = value; } }
        public string Des2 { get { return des2; } set { des2 = value; } }
        public string Des3 { get { return des3; } set { des3 = value; } }
        public string Des4 { get { return des4; } set { des4 = value; } }
        public string Des5 { get { return des5; } set { des5 = value; } }
        public string Ukey { get { return ukey; } set { ukey = value; } }
        public string Url { get { return url; } set { url = value; } }
        public string MUrl { get { return murl; } set { murl = value; } }
        public string TrackingUrl { get { return trackingurl; } set { trackingurl = value; } }
        public string MTrackingUrl { get { return mtrackingurl; } set { mtrackingurl = value; } }
        public int Pause { get { return pause; } set { pause = value; } }
        public int Status { get { return status; } set { status = value; } }
        public string Tag { get { return tag; } set { tag = value; } }
        public DateTime CreateTime { get { return createtime; } set { createtime = value; } }
        public DateTime UpdateTime { get { return updatetime; } set { updatetime = value; } }

        /// <summary>
        /// Leaves every field at its default, for use with object initializers or serialization.
        /// </summary>
        public Idea() { }

        /// <summary>
        /// Takes mUrl after trackingUrl and mTrackingUrl last among the links; each one is assigned
        /// to its own field below.
        /// </summary>
        public Idea(int cid, int accid, int uid, string seid, string src1, string src2, string des1, string des2, string des3, string des4, string des5, string url, string trackingUrl, string mUrl, string mTrackingUrl, int pause, int status, string tag, DateTime createTime, DateTime updateTime)
        {
            this.cid = cid; this.accid = accid; this.uid = uid; this.seid = seid;
            this.src1 = src1; this.src2 = src2;
            // Derived once from the text, like FeedUnit's src2.
            this.src3 = FennoRix.Util.Utility.GenSrc(cid, des3 ?? string.Empty);
            // The Src3 computed above used the des3 parameter, not the field, so the order of
            // these assignments does not change it. A null des3 reaches GenSrc as empty text.
            this.des1 = des1; this.des2 = des2; this.des3 = des3; this.des4 = des4; this.des5 = des5;
            this.url = url; this.trackingurl = trackingUrl; this.murl = mUrl; this.mtrackingurl = mTrackingUrl;
            // Pause and status are stored as given, so passing -1001 or -1 keeps them in the
            // not-given state.
            this.pause = pause; this.status = status; this.tag = tag;
            this.createtime = createTime; this.updatetime = updateTime;
        }

    }
}
