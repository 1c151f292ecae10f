/*
 * Holds one tracked event: its times, user, referrer, three region ids, the numbered float slots
 * rev1 to rev12 plus orev, and some event parameters. One constructor builds an event from raw
 * input. It gets a per-cid table name from CidConfigHelper and opens a read connection for that
 * cid from ConnectionFactory. It then queries the rows whose src3 equals the given src3, resolves
 * region ids from the user IP through IpParser, and passes everything to Init. The other
 * constructor takes values that are already resolved and does no lookup. Init is the one method
 * that writes all the fields, so both paths fill the same state.
 */
using System;
using MySQLPackage;
using System.Data;
using MySql.Data.MySqlClient;
using FennoRix.Util;
using FennoRix;

namespace FennoRix.Entity
{
    /// <summary>
    /// With binary serialization every instance field is written, the public suffix included, so
    /// adding a field here changes the serialized shape.
    /// </summary>
    [Serializable]
    public class TrackingEvents
    {
        /// <summary>
        /// This initializer matters only for the parameterless constructor, because the other two
        /// constructors overwrite id through Init; the raw-input one passes 0.
        /// </summary>
        private int id = -1;
        private int cid;
        private int accid;
        /// <summary>
        /// Indatetime and evtdatetime are separate times supplied by the caller, whereas createtime
        /// and updatetime are stamped with DateTime.Now by the constructors.
        /// </summary>
        private DateTime indatetime;
        private string tid;
        private string ukey;
        private string src3;
        private string userid;
        private string userip;
        private string refurl;
        private string refwebsite;
        /// <summary>
        /// The raw-input constructor fills these from IpParser, and the other constructor takes
        /// them directly from the caller.
        /// </summary>
        private int region1;
        private int region2;
        private int region3;
        private DateTime evtdatetime;
        private int eventid;
        private string param;
        private string evtp1;
        private string evtp2;
        private string evtp3;
        /// <summary>
        /// The twelve numbered slots and orev are copied exactly as given; nothing in this class
        /// sums, rounds or checks them.
        /// </summary>
        private float rev1;
        private float rev2;
        private float rev3;
        private float rev4;
        private float rev5;
        private float rev6;
        private float rev7;
        private float rev8;
        private float rev9;
        private float rev10;
        private float rev11;
        private float rev12;
        private float orev;
        private DateTime createtime;
        private DateTime updatetime;
        private string inurl;
        /// <summary>
        /// This is the only public field. No constructor and not Init sets it, so it stays an empty
        /// string unless a caller assigns it.
        /// </summary>
        public string suffix = "";

        /// <summary>
        /// Leaves every field at its type default except id, which is -1, and suffix, which is an
        /// empty string. The default DateTime equals DateTime.MinValue, so createtime and
        /// updatetime are DateTime.MinValue.
        /// </summary>
        public TrackingEvents() { }
        /// <summary>
        /// Builds an event from raw input. Id is passed as 0 and refwebsite as an empty string, and
        /// the region ids come from the user IP rather than from the arguments.
        /// </summary>
        public TrackingEvents(int cid, int accid, DateTime indatetime, string tid, 
            string ukey, string src3, string uuid, 
            DateTime evtdatetime, string userID, string userIP, int eventid, 
            string evt_p1, string evt_p2, string evt_p3, string param, string refurl, 
            float rev1, float rev2, float rev3, float rev4, float rev5, float rev6,
            float rev7, float rev8, float rev9, float rev10, float rev11, float rev12,
            float orev, string inurl)
        {
            //做匹配
            //获取ServiceCenter链接
            string TableName = CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            // The connection is opened for this cid with ReadFlag.READ. The table name above is
            // chosen for the same cid, so both must use the same cid for the query to reach the
            // matching table.
            System.Data.IDbConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);

            // The table name is concatenated into the SQL text, while src3 is bound as the @src3
            // parameter. The alias d only qualifies the column.
            string strSql = "select * from " + TableName + " d where d.src3=@src3";

            // QueryDataView runs the select on the connection and returns the rows as a DataView.
            // The explicit cast throws an InvalidCastException if the factory returns anything
            // other than a MySqlConnection.
            DataView dtSim = MySqlHelperBase.QueryDataView(
                (MySqlConnection)conn, CommandType.Text, strSql,
                new MySqlParameter[] { new MySqlParameter("@src3", src3) });

            // These empty strings remain when no row matches src3.
            string src1 = "";
            string src2 = "";
            int regionid_1 = 0;
            int regionid_2 = 0;
            int regionid_3 = 0;

            // The region ids are out parameters, so GetRegionID assigns all three and the initial
            // zeros above are always overwritten.
            IpParser.GetRegionID(userIP, out regionid_1, out regionid_2, out regionid_3);

            // If several rows share the src3, only the first row of the view is read. If there are
            // none, src1 and src2 keep their empty strings.
            if (dtSim.Count > 0)
            {
                src1 = dtSim[0]["src1"].ToString();
                src2 = dtSim[0]["src2"].ToString();
            }

            //ukey为空时，范围归为"UNMATECHED"
            if (ukey == null)
            {
                // Only null triggers this branch; an empty ukey is kept as it is. For example, a
                // null ukey gives Ukey "UNMATECHED", while "" gives Ukey "".
                ukey = "UNMATECHED";
                uuid = "UNMATECHED";
            }

            // Passes id 0, refwebsite "", the region ids derived from the IP, and DateTime.Now for
            // both createtime and updatetime. The two DateTime.Now reads are separate calls, so
            // the two stamps can differ by a tick.
            this.Init(0, cid, accid, indatetime, tid, ukey, src3, userID, userIP, refurl, inurl, "", 
                regionid_1, regionid_2, regionid_3, evtdatetime,
                eventid, param, evt_p1, evt_p2, evt_p3, rev1, rev2, rev3, rev4, rev5, rev6,
                rev7, rev8, rev9, rev10, rev11, rev12, orev, 
                DateTime.Now, DateTime.Now);

        }
        /// <summary>
        /// Takes resolved values, including id, refwebsite and all three region ids, and does no
        /// database or IP lookup. Createtime and updatetime are still stamped with the current
        /// time.
        /// </summary>
        public TrackingEvents(int id, int cid, int accid, DateTime indatetime, string tid, string userID,
                                     string userIP, string refurl, string inurl, string refwebsite, int region1, int region2, int region3, DateTime evtdatetime,
                                     int eventid, string param, string evt_p1, string evt_p2, string evt_p3, float rev1, float rev2, float rev3, float rev4,
                                     float rev5, float rev6, float rev7, float rev8, float rev9, float rev10, float rev11, float rev12, float orev)
        {
            this.Init(id, cid, accid, indatetime, tid, ukey ,src3, userID, userIP, refurl, inurl, refwebsite, region1, region2, region3, evtdatetime,
                                     eventid, param, evt_p1, evt_p2, evt_p3, rev1, rev2, rev3, rev4,
                                     rev5, rev6, rev7, rev8, rev9, rev10, rev11, rev12, orev, DateTime.Now, DateTime.Now);
        }
        /// <summary>
        /// Copies every argument into its field in one place. It is private, so only the two
        /// constructors call it.
        /// </summary>
        private void Init(int id, int cid, int accid,
                DateTime indatetime, string tid, string ukey, string src3, string userID, string userIP,
                string refurl, string inurl, string refwebsite, int region1, int region2, int region3,
                DateTime evtdatetime, int eventid,
                string param, string evtp1, string evtp2, string evtp3,
                float rev1, float rev2, float rev3, float rev4, float rev5, float rev6,
                float rev7, float rev8, float rev9, float rev10, float rev11, float rev12, float orev,
                DateTime createtime, DateTime updatetime)
        {
            this.id = id;
            this.cid = cid;
            this.accid = accid;
            this.indatetime = indatetime;
            this.tid = tid;
            this.ukey = ukey;
            this.src3 = src3;
            this.userid = userID;
            this.userip = userIP;
            this.refurl = refurl;
            this.inurl = inurl;
            this.refwebsite = refwebsite;
            this.region1 = region1;
            this.region2 = region2;
            this.region3 = region3;
            this.evtdatetime = evtdatetime;
            this.eventid = eventid;
            this.param = param;
            this.evtp1 = evtp1;
            this.evtp2 = evtp2;
            this.evtp3 = evtp3;
            this.rev1 = rev1;
            this.rev2 = rev2;
            this.rev3 = rev3;
            this.rev4 = rev4;
            this.rev5 = rev5;
            this.rev6 = rev6;
            this.rev7 = rev7;
            this.rev8 = rev8;
            this.rev9 = rev9;
            this.rev10 = rev10;
            this.rev11 = rev11;
            this.rev12 = rev12;
            this.orev = orev;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }

        #region Properties
        /// <summary>
        /// These properties read and write their fields directly, apart from Updatetime and
        /// Createtime further down.
        /// </summary>
        public int Id
        {
            set
            {
                this.id = value;
            }
            get
            {
                return this.id;
            }
        }
        public int Cid
        {
            set
            {
                this.cid = value;
            }
            get
            {
                return this.cid;
            }
        }
        public int Accid
        {
            set
            {
                this.accid = value;
            }
            get
            {
                return this.accid;
            }
        }
        public DateTime Indatetime
        {
            set
            {
                this.indatetime = value;
            }
            get
            {
                return this.indatetime;
            }
        }
        public string Tid
        {
            set
            {
                this.tid = value;
            }
            get
            {
                return this.tid;
            }
        }
        public string Ukey
        {
            set
            {
                this.ukey = value;
            }
            get
            {
                return this.ukey;
            }
        }
        public string Src3
        {
            set
            {
                this.src3 = value;
            }
            get
            {
                return this.src3;
            }
        }
        public string UserID
        {
            set
            {
                this.userid = value;
            }
            get
            {
                return this.userid;
            }
        }
        public string UserIP
        {
            set
            {
                this.userip = value;
            }
            get
            {
                return this.userip;
            }
        }
        public string Refurl
        {
            set
            {
                this.refurl = value;
            }
            get
            {

                return this.refurl;
            }
        }
        public string Refwebsite
        {
            set
            {
                this.refwebsite = value;
            }
            get
            {
                return this.refwebsite;
            }
        }
        public int Region1
        {
            set
            {
                this.region1 = value;
            }
            get
            {
                return this.region1;
            }
        }
        public int Region2
        {
            set
            {
                this.region2 = value;
            }
            get
            {
                return this.region2;
            }
        }
        public int Region3
        {
            set
            {
                this.region3 = value;
            }
            get
            {
                return this.region3;
            }
        }
        public DateTime EvtDatetime
        {
            set
            {
                this.evtdatetime = value;
            }
            get
            {
                return this.evtdatetime;
            }
        }
        public int Eventid
        {
            set
            {
                this.eventid = value;
            }
            get
            {
                return this.eventid;
            }
        }
        public string Param
        {
            set
            {
                this.param = value;
            }
            get
            {
                return this.param;
            }
        }
        public string Evtp1
        {
            set
            {
                this.evtp1 = value;
            }
            get
            {
                return this.evtp1;
            }
        }
        public string Evtp2
        {
            set
            {
                this.evtp2 = value;
            }
            get
            {
                return this.evtp2;
            }
        }
        public string Evtp3
        {
            set
            {
                this.evtp3 = value;
            }
            get
            {
                return this.evtp3;
            }
        }
        public float Rev1
        {
            set
            {
                this.rev1 = value;
            }
            get
            {
                return this.rev1;
            }
        }
        public float Rev2
        {
            set
            {
                this.rev2 = value;
            }
            get
            {
                return this.rev2;
            }
        }
        public float Rev3
        {
            set
            {
                this.rev3 = value;
            }
            get
            {
                return this.rev3;
            }
        }
        public float Rev4
        {
            set
            {
                this.rev4 = value;
            }
            get
            {
                return this.rev4;
            }
        }
        public float Rev5
        {
            set
            {
                this.rev5 = value;
            }
            get
            {
                return this.rev5;
            }
        }
        public float Rev6
        {
            set
            {
                this.rev6 = value;
            }
            get
            {
                return this.rev6;
            }
        }
        public float Rev7
        {
            set
            {
                this.rev7 = value;
            }
            get
            {
                return this.rev7;
            }
        }
        public float Rev8
        {
            set
            {
                this.rev8 = value;
            }
            get
            {
                return this.rev8;
            }
        }
        public float Rev9
        {
            set
            {
                this.rev9 = value;
            }
            get
            {
                return this.rev9;
            }
        }
        public float Rev10
        {
            set
            {
                this.rev10 = value;
            }
            get
            {
                return this.rev10;
            }
        }
        public float Rev11
        {
            set
            {
                this.rev11 = value;
            }
            get
            {
                return this.rev11;
            }
        }
        public float Rev12
        {
            set
            {
                this.rev12 = value;
            }
            get
            {
                return this.rev12;
            }
        }
        public float Orev
        {
            set
            {
                this.orev = value;
            }
            get
            {
                return this.orev;
            }
        }
        public DateTime Updatetime
        {
            set
            {
                // This setter ignores the assigned value and stores the current local time, so any
                // assignment to Updatetime records the moment of the assignment.
                this.updatetime = System.DateTime.Now ;
            }
            get
            {
                return this.updatetime;
            }
        }
        public DateTime Createtime
        {
            set
            {
               
                // Like Updatetime, this setter discards the given value and stores DateTime.Now.
                this.createtime = System.DateTime.Now  ;
            }
            get
            {
                return this.createtime;
            }
        }
        public string Inurl
        {
            set
            {
                this.inurl = value;
            }
            get
            {
                return this.inurl;
            }
        }
        #endregion
    }  

}
