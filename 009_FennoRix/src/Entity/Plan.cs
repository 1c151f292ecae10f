/*
 * Holds a plan record with region, schedule, budget-offline time, price-ratio, device,
 * negative-word and excluded-IP fields. The same file has two result wrappers, PlanOpResult and
 * FeedPlanOpResult, which pair the operation type from OpResult with the entity it concerns. As in
 * the other entities, the full constructor derives Src1 from cid and des1 through Utility.GenSrc
 * and sets Id to -1, while the parameterless one fills in placeholder values. Each wrapper starts
 * with an empty entity, so MyPlan or MyFeedPlan is not null unless a caller assigns null.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 计划实体类
    /// </summary>
    [Serializable]
    public class Plan
    {
        /// <summary>
        /// The ids, status and showprob start at -1 and pause at -1001. The other numbers start at
        /// 0, strings at null and times at DateTime.MinValue.
        /// </summary>
        public Plan()
        {
            id = -1;
            cid = -1;
            accid = -1;
            src1 = null;
            seid = null;
            des1 = null;
            region = null;
            scheduletime = null;
            budgetofflinetime = null;
            priceratio = 0;
            device = 0;
            excludeIp = null;
            negativeWords = null;
            exactNegativeWords = null;
            showprob = -1;
            pause = -1001;
            status = -1;
            budget = 0;
            createtime = DateTime.MinValue;
            updatetime = DateTime.MinValue;
        }
        /// <summary>
        /// The argument order does not follow the field order. Showprob, pause, status and budget
        /// come before region, and scheduletime, budgetofflinetime, priceratio and device come
        /// last, after the two times. Positional callers must match this list exactly, since
        /// several neighbouring parameters share a type and a swap would still compile.
        /// </summary>
        public Plan(int cid, int accid, string seid, string des1, int showprob,
            int pause, int status, float budget, string region, string excludeIp,
            string negativeWords, string exactNegativeWords, DateTime createtime, DateTime updatetime,
            string scheduletime, string budgetofflinetime, double priceratio, int device)
        {
            id = -1;
            this.cid = cid;
            this.accid = accid;
            this.seid = seid;
            this.des1 = des1;
            // Src1 is derived once here from cid and des1 and is not refreshed by the Cid or Des1
            // setters.
            this.src1 = FennoRix.Util.Utility.GenSrc(cid, des1);
            this.showprob = showprob;
            this.pause = pause;
            this.status = status;
            this.budget = budget;
            this.region = region;
            this.scheduletime = scheduletime;
            this.budgetofflinetime = budgetofflinetime;
            this.priceratio = priceratio;
            this.device = device;
            this.excludeIp = excludeIp;
            this.negativeWords = negativeWords;
            this.exactNegativeWords = exactNegativeWords;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }
        private int id;
        private int cid;
        private int accid;
        private string src1;
        private string seid;
        private string des1;
        private int showprob;
        private int pause;
        private int status;
        private string region;
        private string scheduletime;
        /// <summary>
        /// Priceratio is a double while budget is a float, so arithmetic that mixes the two is
        /// promoted to double.
        /// </summary>
        private double priceratio;
        private string budgetofflinetime;
        private int device;
        /// <summary>
        /// Negative words, exact negative words and excluded IPs are each a single string. Any list
        /// format inside them is left to the callers, because nothing here splits them.
        /// </summary>
        private string negativeWords;
        private string exactNegativeWords;
        private string excludeIp;
        private float budget;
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
        public string SeId
        {
            get { return seid; }
            set { seid = value; }
        }
        public string Des1
        {
            get { return des1; }
            set { des1 = value; }
        }
        public int ShowProb
        {
            get { return showprob; }
            set { showprob = value; }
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
        public float Budget
        {
            get { return budget; }
            set { budget = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        public string Scheduletime
        {
            get 
            { 
                return scheduletime; }
            set { scheduletime = value; }
        }
        public string Budgetofflinetime
        {
            get { return budgetofflinetime; }
            set { budgetofflinetime = value; }
        }
        public double Priceratio
        {
            get { return priceratio; }
            set { priceratio = value; }
        }
        public int Device
        {
            get { return device; }
            set { device = value; }
        }
       
        public string ExcludeIp
        {
            get { return excludeIp; }
            set { excludeIp = value; }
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
    /// The result of an operation on a FeedPlan. The operType field comes from the OpResult base
    /// class, and myFeedPlan carries the plan.
    /// </summary>
    public class FeedPlanOpResult : OpResult
    {
        /// <summary>
        /// Created eagerly, so a result built without a plan still exposes an empty FeedPlan
        /// holding placeholder values.
        /// </summary>
        private FeedPlan myFeedPlan = new FeedPlan();

        public FeedPlan MyFeedPlan
        {
            get { return myFeedPlan; }
            set { myFeedPlan = value; }
        }

        /// <summary>
        /// Stores the operation type in the inherited operType field.
        /// </summary>
        public FeedPlanOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        /// <summary>
        /// Leaves operType at whatever the base class gives it.
        /// </summary>
        public FeedPlanOpResult() { }
    }

    /// <summary>
    /// 计划操作返回实体类
    /// </summary>
    public class PlanOpResult : OpResult
    {
        /// <summary>
        /// Uses the same eager initialisation as FeedPlanOpResult, so it holds an empty Plan until
        /// MyPlan is set.
        /// </summary>
        private Plan myPlan = new Plan();

        public Plan MyPlan
        {
            get { return myPlan; }
            set { myPlan = value; }
        }

        /// <summary>
        /// Records the operation type for a plan result in the inherited operType field.
        /// </summary>
        public PlanOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public PlanOpResult() { }
    }

}
