/*
 * Holds one cost and traffic record for a creative: the cid/accid and src/des identifiers,
 * material style, impression, click and cost counts, the ctr, cpc and cpm rates, device and the
 * date it covers. All values are stored as given; nothing here computes ctr, cpc or cpm from the
 * counts. The parameterless constructor fills start values, and the other copies every field
 * except id.
 */
using System;

namespace FennoRix.Entity
{
    public class FeedCost
    {
        private int id;
        private int cid;
        private int accid;
        /// <summary>
        /// seid is an int here, whereas FeedCreative keeps its seid as a string, so copying between
        /// the two needs a conversion.
        /// </summary>
        private int seid;
        private string src1;
        private string src2;
        private string src3;
        private string des1;
        private string des2;
        private string des3;
        private int materialstyle;
        /// <summary>
        /// impression is public while the other fields are private, so it can be written either
        /// directly or through the Impression property.
        /// </summary>
        public float impression;
        private float click;
        private float cost;
        private float ctr;
        private float cpc;
        private float cpm;
        private int device;
        private DateTime dateline;
        private DateTime createtime;
        private DateTime updatetime;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Cid
        {
            get { return cid; }
            set { cid = value; }
        }

        public int Accid
        {
            get { return accid; }
            set { accid = value; }
        }




        public int SeId
        {
            get { return seid; }
            set { seid = value; }
        }

        public string Src1
        {
            get { return src1; }
            set { src1 = value; }
        }

        public string Src2
        {
            get { return src2; }
            set { src2 = value; }
        }

        public string Src3
        {
            get { return src3; }
            set { src3 = value; }
        }

        public string Des1
        {
            get { return des1; }
            set { des1 = value; }
        }

        public string Des2
        {
            get { return des2; }
            set { des2 = value; }
        }

        public string Des3
        {
            get { return des3; }
            set { des3 = value; }
        }

        public int Materialstyle
        {
            get { return materialstyle; }
            set { materialstyle = value; }
        }

        public float Impression
        {
            get { return impression; }
            set { impression = value; }
        }

        public float Click
        {
            get { return click; }
            set { click = value; }
        }

        public float Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public float Ctr
        {
            get { return ctr; }
            set { ctr = value; }
        }

        public float Cpc
        {
            get { return cpc; }
            set { cpc = value; }
        }

        public float Cpm
        {
            get { return cpm; }
            set { cpm = value; }
        }

        public int Device
        {
            get { return device; }
            set { device = value; }
        }

        public DateTime Dateline
        {
            get { return dateline; }
            set { dateline = value; }
        }

        public DateTime CreateTime
        {
            get { return createtime; }
            set { createtime = value; }
        }

        public DateTime UpdateTime
        {
            get { return updatetime; }
            set { updatetime = value; }
        }

        /// <summary>
        /// Sets ids, seid and device to -1, strings to null, materialstyle and all metrics to 0,
        /// and all three dates to DateTime.Now.
        /// </summary>
        public FeedCost()
        {
            id = -1;
            cid = -1;
            accid = -1;
            seid = -1;
            src1 = null;
            src2 = null;
            src3 = null;
            des1 = null;
            des2 = null;
            des3 = null;
            materialstyle = 0;
            impression = 0.0f;
            click = 0.0f;
            cost = 0.0f;
            ctr = 0.0f;
            cpc = 0.0f;
            cpm = 0.0f;
            device = -1;
            // dateline defaults to the construction time, so a record built without a date is
            // attributed to when it was created.
            dateline = DateTime.Now;
            createtime = DateTime.Now;
            updatetime = DateTime.Now;
        }

        /// <summary>
        /// Arguments run click, impression, cost, cpc, cpm, ctr, which differs from the field
        /// order; since values are assigned by name, swapping click and impression at a call site
        /// stores each in the other's field. id is not assigned, so it stays 0 rather than -1.
        /// </summary>
        public FeedCost(int cid, int accid, int seid, string src1, string src2, string src3, string des1, string des2, string des3, int materialstyle, float click, float impression, float cost, float cpc, float cpm, float ctr, int device, DateTime dateline, DateTime createtime, DateTime updatetime)
        {
            this.cid = cid;
            this.accid = accid;
            this.seid = seid;
            this.src1 = src1;
            this.src2 = src2;
            this.src3 = src3;
            this.des1 = des1;
            this.des2 = des2;
            this.des3 = des3;
            this.materialstyle = materialstyle;
            this.impression = impression;
            this.click = click;
            this.cost = cost;
            this.ctr = ctr;
            this.cpc = cpc;
            this.cpm = cpm;
            this.device = device;
            this.dateline = dateline;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }
    }
}
