/*
 * Holds a unit record and two result wrappers, UnitOpResult and FeedUnitOpResult, each of which
 * pairs the inherited operation type with the unit it concerns. The full constructor takes src1 as
 * given, derives src2 from cid and des2 through Utility.GenSrc, and sets Id to -1. The
 * parameterless constructor fills in placeholder values instead. The properties expose the fields
 * directly, so Src2 only changes when it is assigned.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 单元实体类
    /// </summary>
    [Serializable]
    public class Unit
    {
         /// <summary>
         /// Strings start null and times start at DateTime.MinValue. The ids and status start at
         /// -1, pause at -1001 and maxprice at 0.
         /// </summary>
         public Unit()
        {
            id = -1;
            cid = -1;
            accid = -1;
            src1 = null;
            src2 = null;
            des2 = null;
            seid = null;
            pause = -1001;
            status = -1;
            maxprice = 0;
            negativeWords = null;
            exactNegativeWords = null;
            createtime = DateTime.MinValue;
            updatetime = DateTime.MinValue;
        }
         /// <summary>
         /// The arguments follow the same order as FeedUnit's constructor up to status. After that,
         /// maxprice and the two negative-word strings take the place of bid, producttype and
         /// region, before the two times.
         /// </summary>
         public Unit(int cid, int accid, string src1,
             string des2, string seid, int pause, int status, float maxprice, string negativeWords, string exactNegativeWords, DateTime createtime, DateTime updatetime)
         {
            id = -1;
            this.cid = cid;
            this.accid = accid;
            this.src1 = src1;
            this.des2 = des2;
            this.seid = seid;
            // Src2 is derived once from cid and des2, so setting Des2 afterwards does not update
            // Src2.
            this.src2 = FennoRix.Util.Utility.GenSrc(cid, des2);
            this.pause = pause;
            this.status = status;
            this.maxprice = maxprice;
            this.negativeWords = negativeWords;
            this.exactNegativeWords = exactNegativeWords;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }
        private int id;
        private int cid;
        private int accid;
        private string src1;
        private string src2;
        private string des2;
        private string seid;
        private int pause;
        private int status;
        /// <summary>
        /// Maxprice is a float, like bid in FeedUnit, so decimal prices are held as their nearest
        /// binary value.
        /// </summary>
        private float maxprice;
        private string negativeWords;
        /// <summary>
        /// Both negative-word lists are single raw strings that this class never splits or checks.
        /// </summary>
        private string exactNegativeWords;
        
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
        public float MaxPrice
        {
            get { return maxprice; }
            set { maxprice = value; }
        }

        public string NegativeWords
        {
            get { return negativeWords; }
            set { negativeWords = value; }
        }
        public string ExactNegativeWords
        {
            get { return exactNegativeWords; }
            set { exactNegativeWords = value; }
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

    /// <summary>
    /// 单元操作结果返回实体类
    /// </summary>
    public class FeedUnitOpResult : OpResult
    {
        /// <summary>
        /// Created eagerly, so MyUnit holds an empty FeedUnit with placeholder values until it is
        /// replaced.
        /// </summary>
        private FeedUnit myUnit = new FeedUnit();

        public FeedUnit MyUnit
        {
            get { return myUnit; }
            set { myUnit = value; }
        }

        /// <summary>
        /// Stores the operation type in the inherited operType field. The parameterless constructor
        /// below leaves that field as the base class sets it.
        /// </summary>
        public FeedUnitOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public FeedUnitOpResult() { }
    }
    /// <summary>
    /// Has the same shape as FeedUnitOpResult, but carries a Unit instead of a FeedUnit.
    /// </summary>
    public class UnitOpResult : OpResult
    {
        /// <summary>
        /// Created eagerly, so MyUnit is an empty Unit rather than null until a caller assigns one.
        /// </summary>
        private Unit myUnit = new Unit();

        public Unit MyUnit
        {
            get { return myUnit; }
            set { myUnit = value; }
        }

        public UnitOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public UnitOpResult() { }
    }
}
