/*
 * Single event record as a protobuf-net contract with 35 numbered members. Numbers start at -1,
 * strings at null and dates at DateTime.MinValue. IsRequired makes protobuf-net write each member
 * even when it holds its default. The member numbers, not the names, identify fields on the wire,
 * so renumbering breaks data already written.
 */
using System;
using ProtoBuf;

    namespace CustomerReportWebServiceV4.entity
{
    [ProtoContract]
    public class TrackEvtDataRes
    {
        [ProtoMember(1, IsRequired = true)]
        public int cid = -1;
        [ProtoMember(2, IsRequired = true)]
        public int accid = -1;
        [ProtoMember(3, IsRequired = true)]
        public int uid = -1;
        [ProtoMember(4, IsRequired = true)]
        public int device = -1;
        [ProtoMember(5, IsRequired = true)]
        public DateTime evtdatetime = DateTime.MinValue;
        [ProtoMember(6, IsRequired = true)]
        public DateTime indatetime = DateTime.MinValue;
        [ProtoMember(7, IsRequired = true)]
        public string tid = null;
        [ProtoMember(8, IsRequired = true)]
        public string ukey = null;
        [ProtoMember(9, IsRequired = true)]
        public string src3 = null;
        [ProtoMember(10, IsRequired = true)]
        public string rkey = null;
        [ProtoMember(11, IsRequired = true)]
        public string userid = null;
        [ProtoMember(12, IsRequired = true)]
        public string userip = null;
        [ProtoMember(13, IsRequired = true)]
        public string refurl = null;
        [ProtoMember(14, IsRequired = true)]
        public string refwebsite = null;
        [ProtoMember(15, IsRequired = true)]
        public int region1 = -1;
        [ProtoMember(16, IsRequired = true)]
        public int region2 = -1;
        [ProtoMember(17, IsRequired = true)]
        public int region3 = -1;
        [ProtoMember(18, IsRequired = true)]
        public int eventid = -1;
        [ProtoMember(19, IsRequired = true)]
        public string param = null;
        [ProtoMember(20, IsRequired = true)]
        public string evtp1 = null;
        [ProtoMember(21, IsRequired = true)]
        public string evtp2 = null;
        [ProtoMember(22, IsRequired = true)]
        public string evtp3 = null;
        [ProtoMember(23, IsRequired = true)]
        public string evtp4 = null;

        /// <summary>
        /// Starts null, not as an empty array, so a reader must check it before use.
        /// </summary>
        [ProtoMember(24, IsRequired = true)]
        public Double[] rev = null;

        [ProtoMember(25, IsRequired = true)]
        public Double orev = -1;

        [ProtoMember(26, IsRequired = true)]
        public string inurl = null;

        /// <summary>
        /// des1 through accname repeat fields of LevelClick but under different member numbers, so
        /// the two messages are not interchangeable on the wire.
        /// </summary>
        [ProtoMember(27, IsRequired = true)]
        public string des1 = null;
        [ProtoMember(28, IsRequired = true)]
        public string des2 = null;
        [ProtoMember(29, IsRequired = true)]
        public string des3 = null;
        [ProtoMember(30, IsRequired = true)]
        public string media = null;
        [ProtoMember(31, IsRequired = true)]
        public string channel = null;
        [ProtoMember(32, IsRequired = true)]
        public int matchtype = -1;

        /// <summary>
        /// Here the name is spelled searchword, while LevelClick uses seachword.
        /// </summary>
        [ProtoMember(33, IsRequired = true)]
        public string searchword = null;

        [ProtoMember(34, IsRequired = true)]
        public string uname = null;

        [ProtoMember(35, IsRequired = true)]
        public string accname = null;
    }

   


}
