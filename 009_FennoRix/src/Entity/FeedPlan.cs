/*
 * Holds one feed ad plan as a serializable record whose fields sit behind plain get/set
 * properties, with no checks on any value. The parameterless constructor fills in fixed
 * placeholder values for an empty instance. The full constructor takes most columns as arguments
 * and derives Src1 by passing cid and des1 to Utility.GenSrc. Src1 is computed only there, so
 * later changes through Cid or Des1 leave Src1 as it was.
 */
using System;
namespace FennoRix.Entity
{
    /// <summary>
    /// 信息流广告计划
    /// </summary>
    [Serializable]
    public class FeedPlan
    {
        /// <summary>
        /// Leaves every string null and every DateTime at DateTime.MinValue. The ids and status
        /// start at -1, pause at -1001 and subject at 1. Budget, ftype and bgtctltype start at 0.
        /// </summary>
        public FeedPlan()
        {
            id = -1;
            cid = -1;
            accid = -1;
            src1 = null;
            seid = null;
            des1 = null;
            subject = 1;
            budget = 0;
            ftype = 0;
            app_name = null;
            // Assigns through the Apk_name property rather than the field. The setter stores the
            // value unchanged, so the effect is the same as writing the field.
            Apk_name = null;
            firm_name = null;
            scheduletime = null;
            starttime = DateTime.MinValue;
            endtime = DateTime.MinValue;
            this.bgtctltype = 0;
            this.scheduletime = null;
            pause = -1001;
            status = -1;
            budget = 0;
            createtime = DateTime.MinValue;
            updatetime = DateTime.MinValue;
        }
        /// <summary>
        /// Id is fixed at -1 instead of being an argument, so a stored row's id has to be assigned
        /// afterwards through Id. Ftype is not a parameter either, so it keeps the type default 0
        /// until Ftype is set.
        /// </summary>
        public FeedPlan(int cid, int accid, string seid, string des1, int subject,
            int budget, int status, string app_name, string apk_name, string firm_name, int bgtctltype, string scheduletime,
      DateTime starttime, DateTime endtime, DateTime createtime, DateTime updatetime, int pause)
        {
            id = -1;
            this.cid = cid;
            this.accid = accid;
            this.seid = seid;
            this.des1 = des1;
            // GenSrc runs once here, on the cid and des1 given to the constructor. A caller who
            // later changes Des1 or Cid has to reset Src1 as well if the two should match.
            this.src1 = FennoRix.Util.Utility.GenSrc(cid, des1);
            this.subject = subject;
            this.budget = budget;
            this.app_name = app_name;
            this.apk_name = apk_name;
            this.firm_name = firm_name;
            this.scheduletime = scheduletime;
            this.starttime = starttime;
            this.endtime = endtime;
            this.bgtctltype = bgtctltype;

            this.status = status;
            this.pause = pause;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }
        private int id;
        private int cid;
        private int accid;
        private string src1;
        private string seid;
        private string des1;
        private int subject;
        /// <summary>
        /// Budget is a whole number here, unlike the float budget in Plan.
        /// </summary>
        private int budget;
        private int ftype;
        private string app_name;
        private string apk_name;
        private string firm_name;
        /// <summary>
        /// Kept as a raw string; nothing in this class parses or checks its format.
        /// </summary>
        private string scheduletime;
        /// <summary>
        /// Both times are DateTime.MinValue when the object is built with the parameterless
        /// constructor, and they are copied as given by the full one.
        /// </summary>
        private DateTime starttime;
        private DateTime endtime;
        private int bgtctltype;
        private int status;
        private int pause;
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
        public int Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public int Budget
        {
            get { return budget; }
            set { budget = value; }
        }
        public int Ftype
        {
            get { return ftype; }
            set { ftype = value; }
        }
        public string App_name
        {
            get { return app_name; }
            set { app_name = value; }
        }
        public string Apk_name
        {
            get { return apk_name; }
            set { apk_name = value; }
        }
        public string Firm_name
        {
            get { return firm_name; }
            set { firm_name = value; }
        }
        public string Scheduletime
        {
            get { return scheduletime; }
            set { scheduletime = value; }
        }
        public DateTime Starttime
        {
            get { return starttime; }
            set { starttime = value; }
        }
        public DateTime Endtime
        {
            get { return endtime; }
            set { endtime = value; }
        }
        public int Bgtctltype
        {
            get { return bgtctltype; }
            set { bgtctltype = value; }
        }
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public int Pause
        {
            get { return pause; }
            set { pause = value; }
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
