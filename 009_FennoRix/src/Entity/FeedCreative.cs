/*
 * Holds one feed creative: cid/accid ownership, the seid, the src1-src3 identifiers and des1-des3
 * names, material style, landing url, the text and picture material fields, pause/status, a tid
 * and timestamps. The full constructor derives src3 and tid instead of taking them, while the
 * parameterless one sets a start value for every field. Properties are plain get/set with no
 * checks, so setting Src3 later does not update Tid.
 */
using System;

using FennoRix.Util;

namespace FennoRix.Entity
{
	 	 		/// <summary>
	 	 		/// Marked [Serializable], so binary serializers copy these private fields by name;
	 	 		/// renaming one changes the stored form.
	 	 		/// </summary>
	 	 		[Serializable]
	public  class FeedCreative
	{
        private int id;
        private int cid;
        private int accid;
        private int uid;
        private string seid;
        private string src1;
        private string src2;
        private string src3;
        private string des1;
        private string des2;
        private string des3;
        /// <summary>
        /// materialstyle starts at -1 from the parameterless constructor but at 0 from the full
        /// one, which never assigns it.
        /// </summary>
        private int materialstyle;
        private string url;
        // 素材 之前有个 字段属性
        private string title;
        // 素材 之前有个 字段属性
        private string brand;
        // 素材 之前有个 字段属性
        private string pictures1;
        // 素材 之前有个 字段属性
        private string pictures2;
        // 素材 之前有个 字段属性
        private string pictures3;
        // 素材 之前有个 字段属性
        private string userPortrait;
        // 素材 之前有个 字段属性
        private string content;
        // 素材 之前有个 字段属性
        private string urlText;
        // 素材 之前有个 字段属性
        private string ukey;
        /// <summary>
        /// pause starts at -1001 and status at -1 in the parameterless constructor; the full
        /// constructor takes both as arguments.
        /// </summary>
        private int pause;
        private int status;
        /// <summary>
        /// tid is only computed by the full constructor; the property setter stores any value
        /// without recomputing it.
        /// </summary>
        private string tid;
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

        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        public string SeId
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

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }

        public string Pictures1
        {
            get { return pictures1; }
            set { pictures1 = value; }
        }

        public string Pictures2
        {
            get { return pictures2; }
            set { pictures2 = value; }
        }

        public string Pictures3
        {
            get { return pictures3; }
            set { pictures3 = value; }
        }

        public string UserPortrait
        {
            get { return userPortrait; }
            set { userPortrait = value; }
        }

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        public string UrlText
        {
            get { return urlText; }
            set { urlText = value; }
        }

        public string Ukey
        {
            get { return ukey; }
            set { ukey = value; }
        }

        public string Tid
        {
            get { return tid; }
            set { tid = value; }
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
        /// The src3 argument is accepted but not used. The material fields title through ukey are
        /// not set, so they stay null, and id stays 0.
        /// </summary>
        public FeedCreative(int cid, int accid, int uid, string seid, string src1, string src2, string src3, string des1, string des2, string des3, string url, int pause, int status, DateTime createtime, DateTime updatetime)
        {
            this.cid = cid;
            this.accid = accid;
            this.uid = uid;
            this.seid = seid;
            this.src1 = src1;
            this.src2 = src2;
            // src3 comes from Utility.GenSrc on cid and des3, not from the src3 argument.
            this.src3 = Utility.GenSrc(cid, des3);
            this.des1 = des1;
            this.des2 = des2;
            this.des3 = des3;
            // Must run after src3 is assigned: GenTid reads this.Src3, so moving this line above
            // the GenSrc assignment would pass null instead of the derived value.
            this.tid = Utility.GenTid(cid, accid, this.Src3);
            this.url = url;
            this.pause = pause;
            this.status = status;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }

        /// <summary>
        /// Sets every field explicitly: ids and uid to -1, all strings to null, materialstyle to
        /// -1, pause to -1001, status to -1, and both timestamps to DateTime.Now, read separately.
        /// </summary>
        public FeedCreative()
        {
            id = -1;
            cid = -1;
            accid = -1;
            uid = -1;
            seid = null;
            src1 = null;
            src2 = null;
            src3 = null;
            des1 = null;
            des2 = null;
            des3 = null;
            materialstyle = -1;
            tid = null;
            url = null;
            title = null;
            brand = null;
            pictures1 = null;
            pictures2 = null;
            pictures3 = null;
            userPortrait = null;
            content = null;
            urlText = null;
            ukey = null;
            pause = -1001;
            status = -1;
            createtime = DateTime.Now;
            updatetime = DateTime.Now;
        }

	} 
}
