/*
 * Holds one feed ad unit as a serializable record. The full constructor takes src1 from the caller
 * unchanged and derives the unit's own src2 from cid and des2 through Utility.GenSrc. The
 * parameterless constructor fills in placeholder values instead. The properties read and write the
 * fields directly, so Src2 is not recomputed when Cid or Des2 change.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 单元实体类
    /// </summary>
    [Serializable]
    public class FeedUnit
    {
        /// <summary>
        /// Strings start null and times start at DateTime.MinValue. The ids and status start at -1,
        /// pause at -1001, and bid and producttype at 0.
        /// </summary>
        public FeedUnit()
        {
            id = -1;
            cid = -1;
            accid = -1;
            src1 = null;
            src2 = null;
            des2 =null;
            seid = null;
            pause = -1001;
            status = -1;
            bid = 0;
            producttype = 0;
            region = null;
            createtime = DateTime.MinValue;
            updatetime = DateTime.MinValue;
        }
        /// <summary>
        /// Takes src1 ready-made, whereas FeedPlan generates its own src1. Id is fixed at -1 and
        /// has to be set through Id once it is known.
        /// </summary>
        public FeedUnit(int cid, int accid, string src1,
      string des2, string seid, int pause, int status, float bid, int producttype, string region, DateTime createtime, DateTime updatetime)
        {
            id = -1;
            this.cid = cid;
            this.accid = accid;
            this.src1 = src1;
            this.des2 = des2;
            // Src2 is built from the cid and des2 passed here, so a later change to Des2 leaves
            // Src2 unchanged.
            this.src2 = FennoRix.Util.Utility.GenSrc(cid, des2);
            this.seid = seid;
            this.pause = pause;
            this.status = status;
            this.bid = bid;
            this.producttype = producttype;
            this.region = region;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }

        private int id;
        private int cid;
        private int accid;
        private string seid;
        private string src1;
        private string src2;
        private string des2;
        private int pause;
        private int status;
        /// <summary>
        /// The bid is a float, so a decimal amount such as 0.1 is held as its nearest binary value,
        /// not exactly.
        /// </summary>
        private float bid;
        private int producttype;
        /// <summary>
        /// Region is a raw string that this class neither parses nor validates.
        /// </summary>
        private string region;
        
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
        public string Des2
        {
            get { return des2; }
            set { des2 = value; }
        }
        public string SeId
        {
            get { return seid; }
            set { seid = value; }
        }
        public int Pause
        {
            get { return pause; }
            set { pause = value; }
        }
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public float Bid
        {
            get { return bid; }
            set { bid = value; }
        }
        public int Producttype
        {
            get { return producttype; }
            set { producttype = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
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
    }
}
